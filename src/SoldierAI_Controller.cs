/*
 * Switches a soldier between four AI states. It calls the entry method of the matching SoldierAI
 * component and remembers that component as current. Start looks the components up and then enters
 * IDLE. A missing component makes its state a no-op and keeps the previous current state.
 */
using UnityEngine;

public class SoldierAI_Controller : MonoBehaviour {
	public enum TRYAI {
		IDLE,
		CHASE,
		ATTACK,
        DEAD
	}

	private SoldierAI_IDLE ai_idle;
	private SoldierAI_Chase ai_chase;
	private SoldierAI_Attack ai_attack;
    private SoldierAI_Dead ai_dead;
	
	private SoldierAI  currentAI;
	
	void  Start (){
		ai_idle = GetComponent<SoldierAI_IDLE>();
		ai_chase = GetComponent<SoldierAI_Chase>();
		ai_attack = GetComponent<SoldierAI_Attack>();
        ai_dead = GetComponent<SoldierAI_Dead>();

        ChangeAI(TRYAI.IDLE);
	}
	
	public void ChangeAI (TRYAI ai){
		switch (ai) {
		case TRYAI.IDLE:
			if(ai_idle != null){
				ai_idle.Idle();
				currentAI = ai_idle;
			}
			break;
		case TRYAI.CHASE:
			if(ai_chase != null){
				ai_chase.Chase();
				currentAI = ai_chase;
			}
			break;
		case TRYAI.ATTACK:
			if(ai_attack != null){
				ai_attack.Attack();
				currentAI = ai_attack;
			}
			break;
        case TRYAI.DEAD:
            if (ai_dead != null)
            {
                ai_dead.Dead();
                currentAI = ai_dead;
            }
            break;
		}
	}

    /// <summary>
    /// Stops only the state entered last; before any successful ChangeAI, currentAI is null.
    /// </summary>
    public void StopAI()
    {
		currentAI.StopThinking();
	}

    public void RunAI(){
        ChangeAI(TRYAI.IDLE);
    }
}
