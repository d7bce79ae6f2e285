/*
 * Runs the race start countdown and the race clock, draws both on a GUI scaled from a 1024 by 768
 * layout, and ranks six cars by time. Update counts countDown down until startRace is set, then
 * adds frame time to the static timer instead. In this file, OnGUI is what sets startRace once the
 * countdown drops below 1. The per-car timers are public statics that Start resets to zero.
 * assignTimersToEachCar gives rivals with no time an estimate, and setPositionsAccordingToTime
 * sorts the six times and maps each back to its car name through hashTemp.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Timer_Script : MonoBehaviour
{
    private float originalWidth;
    private float originalHeight;
    private Vector3 scale;
    public GUISkin skin;
    [NonSerialized]
    public static int displayMinutes;
    [NonSerialized]
    public static int displaySeconds;
    [NonSerialized]
    public static int displayFractionSeconds;
    [NonSerialized]
    public static string timerText;
    [NonSerialized]
    public static float timer;
    public string countDownText;
    public float countDown;
    [NonSerialized]
    public static float player_Timer;
    [NonSerialized]
    public static float enemy1_Timer;
    [NonSerialized]
    public static float enemy2_Timer;
    [NonSerialized]
    public static float enemy3_Timer;
    [NonSerialized]
    public static float enemy4_Timer;
    [NonSerialized]
    public static float enemy5_Timer;
    public GUIStyle timerStyle;
    [NonSerialized]
    public static bool startRace;
    
    public Timer_Script()
    {
        this.originalWidth = 1024f;
        this.originalHeight = 768f;
    }
    
    [NonSerialized]
    public static Hashtable hashTemp = new Hashtable();
    [NonSerialized]
    public static UnityScript.Lang.Array timePositionArray = new UnityScript.Lang.Array();
    
    /// <summary>
    /// Static timers survive scene reloads, so the race clock, the player's and rivals' timers, the
    /// start flag and rank table are reset here. countDown 4 shows 03, 02, 01, then GO.
    /// </summary>
    public virtual void Start()
    {
        Timer_Script.hashTemp.Clear();
        Timer_Script.timer = 0;
        Timer_Script.player_Timer = Timer_Script.enemy1_Timer = Timer_Script.enemy2_Timer = Timer_Script.enemy3_Timer = Timer_Script.enemy4_Timer = Timer_Script.enemy5_Timer = 0;
        this.countDown = 4f;
        Time.timeScale = 1;
        Timer_Script.startRace = false;
    }
    
    public virtual void Update()
    {
        if (Timer_Script.startRace)
        {
            // Only one of the two clocks runs per frame: the countdown before the start, and the
            // race clock after it.
            Timer_Script.timer += Time.deltaTime;
        }
        else
        {
            this.countDown -= Time.deltaTime;
        }
    }
    
    public virtual void OnGUI()
    {
        // Layout coordinates are in 1024 by 768 units. On a 2048 by 1536 screen the scale is 2, so
        // the label at x 480 draws at x 960.
        this.scale.x = Screen.width / this.originalWidth;
        this.scale.y = Screen.height / this.originalHeight;
        this.scale.z = 1;
        // The previous matrix is restored at the end so other GUI drawing is not scaled by this
        // one.
        Matrix4x4 svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
        GUI.skin = this.skin;
        GUI.skin.button.fontSize = 30;
        GUI.skin.label.fontSize = 40;
        // Reuses the shared displaySeconds field. With 2.4 seconds left, it truncates to 2 and
        // shows 02.
        Timer_Script.displaySeconds = (int)(this.countDown % 60);
        if (this.countDown < 1)
        {
            // GO shows only during the first second of race time. Once timer reaches 1, no
            // countdown label is drawn.
            if (Timer_Script.timer < 1)
            {
                this.countDownText = "GO";
                GUI.Label(new Rect(480, 150, 170, 320), this.countDownText, this.timerStyle);
                // Because this is set here rather than in Update, the race starts on the first GUI
                // pass after countDown falls below 1. Update then stops decreasing countDown.
                Timer_Script.startRace = true;
            }
        }
        else
        {
            this.countDownText = String.Format("{0:00}", Timer_Script.displaySeconds);
            GUI.Label(new Rect(480, 150, 170, 320), this.countDownText, this.timerStyle);
        }
        if (Timer_Script.startRace)
        {
            GUI.Label(new Rect(700, 60, 50, 50), Timer_Script.setTimeFormatforDisplay(Timer_Script.timer), this.timerStyle);
        }
        else
        {
            GUI.Label(new Rect(700, 60, 200, 200), "00:00:00", this.timerStyle);
        }
        GUI.matrix = svMat;
    }
    
    public static void assignTimersToEachCar()
    {
        // A zero timer means no time is set yet, so times that are already set are kept. The
        // estimate adds 100 minus the rival's checkpoint to the player's time: a player time of 90
        // and a checkpoint of 70 gives 120.
        if (Timer_Script.enemy1_Timer == 0)
        {
            Timer_Script.enemy1_Timer = Timer_Script.player_Timer + (100 - carsController_Script.enemy1_checkPoint);
        }
        if (Timer_Script.enemy2_Timer == 0)
        {
            Timer_Script.enemy2_Timer = Timer_Script.player_Timer + (100 - carsController_Script.enemy2_checkPoint);
        }
        if (Timer_Script.enemy3_Timer == 0)
        {
            Timer_Script.enemy3_Timer = Timer_Script.player_Timer + (100 - carsController_Script.enemy3_checkPoint);
        }
        if (Timer_Script.enemy4_Timer == 0)
        {
            Timer_Script.enemy4_Timer = Timer_Script.player_Timer + (100 - carsController_Script.enemy4_checkPoint);
        }
        if (Timer_Script.enemy5_Timer == 0)
        {
            Timer_Script.enemy5_Timer = Timer_Script.player_Timer + (100 - carsController_Script.enemy5_checkPoint);
        }
    }
    
    public static void setPositionsAccordingToTime()
    {
        Timer_Script.timePositionArray[0] = Timer_Script.player_Timer;
        Timer_Script.timePositionArray[1] = Timer_Script.enemy1_Timer;
        Timer_Script.timePositionArray[2] = Timer_Script.enemy2_Timer;
        Timer_Script.timePositionArray[3] = Timer_Script.enemy3_Timer;
        Timer_Script.timePositionArray[4] = Timer_Script.enemy4_Timer;
        Timer_Script.timePositionArray[5] = Timer_Script.enemy5_Timer;
        // Removing the key first keeps Hashtable.Add from throwing when an equal time is already
        // stored from an earlier call. If two cars share a time, the later name replaces the
        // earlier one.
        Timer_Script.hashTemp.Remove(Timer_Script.timePositionArray[0]);
        Timer_Script.hashTemp.Add(Timer_Script.timePositionArray[0], "User");
        Timer_Script.hashTemp.Remove(Timer_Script.timePositionArray[1]);
        Timer_Script.hashTemp.Add(Timer_Script.timePositionArray[1], "Falcon");
        Timer_Script.hashTemp.Remove(Timer_Script.timePositionArray[2]);
        Timer_Script.hashTemp.Add(Timer_Script.timePositionArray[2], "Comet");
        Timer_Script.hashTemp.Remove(Timer_Script.timePositionArray[3]);
        Timer_Script.hashTemp.Add(Timer_Script.timePositionArray[3], "Viper");
        Timer_Script.hashTemp.Remove(Timer_Script.timePositionArray[4]);
        Timer_Script.hashTemp.Add(Timer_Script.timePositionArray[4], "Blaze");
        Timer_Script.hashTemp.Remove(Timer_Script.timePositionArray[5]);
        Timer_Script.hashTemp.Add(Timer_Script.timePositionArray[5], "Storm");
        // Sorts ascending, so index 0 then holds the lowest time, and hashTemp gives its car name.
        Timer_Script.timePositionArray.sort();
    }
    
    public static string setTimeFormatforDisplay(float timeInSeconds)
    {
        // For 75.5 seconds: minutes 1, seconds 15, hundredths 50, giving 01:15:50.
        Timer_Script.displayMinutes = (int)(timeInSeconds / 60);
        Timer_Script.displaySeconds = (int)(timeInSeconds % 60);
        Timer_Script.displayFractionSeconds = (int)(timeInSeconds * 100 % 100);
        Timer_Script.timerText = String.Format("{0:00}:{1:00}:{2:00}", Timer_Script.displayMinutes, Timer_Script.displaySeconds, Timer_Script.displayFractionSeconds);
        return Timer_Script.timerText;
    }
}
