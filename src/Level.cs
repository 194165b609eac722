using UnityEngine;

/// <summary>
/// Plain data object, not a component; Enemies is null until assigned.
/// </summary>
public class Level {

    public int ID; //level id

    public LevelZone[] Enemies; //enemies

}
