/*
 * Turns a swipe into one step of Globe.list_currentIndex. The first OnDrag after a reset latches
 * the direction if its x delta passes 0.5 either way. OnPress then moves the index by one within 0
 * and list_count, schedules OnInitAction after 0.19 seconds and clears the flags.
 */
using UnityEngine;

//滑动代码
public class Move : MonoBehaviour 
{
	bool isTouch=false;
	private bool isRight;
	private bool isLeft;
	private bool isOnDrag;
	//拖拽时记录滑动方向
	public void OnDrag(Vector2 delta)
	{
		if(isTouch==false)
		{

		if(delta.x >0.5)  // 向右   
		{
			isRight = true;
			isOnDrag = true;			
		}
		
		else if (delta.x < -0.5)  //  向左
		{
			isLeft = true;
			isOnDrag = true;		
		}
			// isTouch is set even for a small delta, so a weak first drag event leaves no
			// direction until OnPress resets it.
			isTouch = true;

		}

	}
	
	//根据滑动方向切换列表索引
	private void OnPress()
	{
		
		if(Globe.list_currentIndex < Globe.list_count && isLeft)  //说明还没滑到底并且是左
		{
			Globe.list_currentIndex ++;
			Player player = Player.GetInstance();
			Invoke("OnInitAction",0.19f);
		}
		
		if(Globe.list_currentIndex > 0 && isRight)  //说明还没滑到顶部并且是右
		{
			Globe.list_currentIndex --;
			Invoke("OnInitAction",0.19f);
		}
		isTouch = false;
		isLeft = false;
		isRight = false;
	}

	private void OnInitAction(){
		Player player = Player.GetInstance();
	}
	//点击时重置拖拽状态
	public void OnClick()
	{
		if( !isOnDrag )
		{

		}
		else
		{
			isOnDrag = false;
		}
	}
}
