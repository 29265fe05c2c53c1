/*
 * Shared string and layer constants: collider tags, PlayerPrefs keys, two names, game-state values
 * and two layer indices.
 */
using UnityEngine;

public static class Constants 
{
    /// <summary>
    /// Tag values are compared with collider tags by exact string match, so they must equal the tag
    /// names set on objects.
    /// </summary>
    public static readonly string PlayerTag = "Player";
    public static readonly string CameraTriggerTag = "CameraTrigger";
    public static readonly string EnemyTag = "enemy";
    public static readonly string ObstacleTruckTag = "Obstacle_Truck";
    public static readonly string ObstacleVechileTag = "Obstacle_Vechile";

    /// <summary>
    /// PlayerPrefs keys; changing any of these texts leaves values saved under the old key unread.
    /// </summary>
    public static readonly string UNLOCKED = "UNLOCKED";
    public static readonly string SELECTED_TANK = "SELECTEDTANK";
    public static readonly string SELECTED_TILE = "SELECTEDTILE";
    public static readonly string SELECTED_BULLET = "SELECTEDBULLET";
    public static readonly string COINS = "COINS";

    public static readonly string MainMenu = "MainMenu";
    public static readonly string GamePlay = "GamePlay";

    public static readonly string SlowDownTag = "SlowDown";
    public static readonly string SpeedUpTag = "SpeedUp";
    public static readonly string DoorKeyTag = "DoorKey";
    public static readonly string DollarTag = "dollarpickup";
    public static readonly string BorderTag = "TileBorder";
    public static readonly string SpanTileTag = "SpanTileTag";
    public static readonly string EnemyAITag = "EnemyAITag";

    public static readonly string AdCount = "AdCount";
    public static readonly string Highscore = "Highscore";

    /// <summary>
    /// GameState is the PlayerPrefs key whose value is GameStart or GameRestart; AudioManager
    /// writes GameStart on Start.
    /// </summary>
    public static readonly string GameState = "GameState";
    public static readonly string GameStart = "GameStart";
    public static readonly string GameRestart = "GameRestart";

    /// <summary>
    /// Layer indices; Blocks moves destroyed blocks from the enemy layer to OtherLayer.
    /// </summary>
    public static readonly int EnemyLayer = 9;
    public static readonly int OtherLayer = 12;

}
