using UnityEngine;

using UnityEngine.UI;

//列表滑动

public delegate void UpdateListItem(Transform item, int index);
