/*
 * A fighter on the battle field: the hero or a monster. life is its hit points.
 */
using UnityEngine;

public class BattleEntity : MonoBehaviour
{
    public int life;
}
