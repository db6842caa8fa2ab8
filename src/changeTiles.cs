/*
 * Rotates the level's terrain theme on a timer and draws the game's start, pause, death and in-run
 * screens. Start loads localized labels, gets the csTempleRun component on the same object and
 * picks a starting theme. Update advances two timers only while play has started and is not
 * paused: one flips the public hurdle flag, the other copies the next theme's prefabs from
 * GrassObjects, SnowObjects or MudObjects into the manager's tile, bridge, arch, tree, rock, ruin
 * and column fields. OnGUI reads isGo, isPause and isDead to choose what to draw and sets
 * Time.timeScale to freeze or release play.
 */
using UnityEngine;

public class changeTiles : MonoBehaviour {
// default object will be Grass
    public string T0 = "I-Tile";
    
    public string T1 = "I-Tile-Broken";
    
    public string T2 = "I-Tile-HalfBroken";
    
    public string T3 = "I-Tile-Jump";
    
    public string T4 = "I-Tile-Duck";
    
    public string T5 = "L-Tile";
    
    public string T6 = "I-Tile-Broken";
    
    public string T7 = "Archway";
    
    public string T8 = "Tree";
    
    public string T9 = "Stone";
    
    public string _______________ = "______________";
    
    /// <summary>
    /// Seconds of unpaused play between theme changes; Start copies it into changeTime, so changing
    /// it after Start has no effect.
    /// </summary>
    public int objectsTime=60;
    
    /// <summary>
    /// Holds the theme most recently applied, using the values of the objects enum.
    /// </summary>
    private int CurrentObjects = 1; //1 == grass, 2 == Snow, 3  == Mud
    
    
    /// <summary>
    /// Starts true so the first Update applies a theme straight away, before any time has passed.
    /// </summary>
    private bool forceChange=true;
    
    /// <summary>
    /// Seconds between flips of hurdle.
    /// </summary>
    public int hurdleTime=5;
    
    public float x;
    
    public float y;
    
    public float w;
    
    public float h;
    
    float sw = Screen.width;
    float sh = Screen.height;
    
    public GUIStyle emptyStyle;
    public GUIStyle buttonStyle;
    public GUIStyle scoreStyle;
    public GUIStyle mashroomStyle;
    public GUIStyle textStyle;
    public GUIStyle levelStyle;
    public GUIStyle xpStyle;
    
    /// <summary>
    /// Filled in Start only for Spanish, Japanese, Chinese and English; for any other system
    /// language they stay empty and the menus show blank text.
    /// </summary>
    string resumeString = string.Empty;
    string restartString = string.Empty;
    string menuString = string.Empty;
    string pauseString= string.Empty;
    string tapString = string.Empty;
    
    string scoring= string.Empty;
    string hScoring= string.Empty;
    string mushrooming= string.Empty;
    string tMushrooming= string.Empty;
    
    /// <summary>
    /// isDead is never assigned in this class; once it is true, Update and OnGUI switch to
    /// death-screen behaviour.
    /// </summary>
    public bool isPause = false;
    public bool isDead = false;
    public bool isGo = false;
    
    public Texture isgoTx;
    
    public Font font;
    float coins;
    float meters;
    
    /// <summary>
    /// Each theme array needs at least 10 prefabs: Update reads indices 0–9, using 0–5 for both
    /// normal and bridge tiles, 6 for the bridge-to-stone tile, 7 arch, 8 tree and most rocks,
    /// ruins and the column, 9 for rock 2 and ruin 2.
    /// </summary>
    public GameObject [] GrassObjects;
    public GameObject [] SnowObjects;
    public GameObject [] MudObjects;
    
    private csTempleRun manager;
    
    private int changeTime;
    
    /// <summary>
    /// Seconds since the last theme change; a branch in Update resets it when it switches.
    /// </summary>
    public float currentTime;
    
    public bool hurdle = false;
    private float cHurdleTime=0;
    
    public string sst = "Deactive";
    
    // For Interstitial //
     private bool showAds = false;
     
     /// <summary>
     /// Displayed XP value that eases toward the saved xpPoints while dead.
     /// </summary>
     private float cxp=0f;
    
    /// <summary>
    /// Update compares CurrentObjects against these values cast to int, so a new member also needs
    /// its own branch and prefab array there.
    /// </summary>
    enum objects
    {
        grass=1, snow, mud
        // Add Other Objects here. 
    }
    
    
    void  Start ()
    {
        if(Application.systemLanguage == SystemLanguage.Spanish){
        scoring = "Puntuación";
        hScoring = "Alto Puntuación";
        mushrooming = "Hongos";
        tMushrooming = "Todos Hongos";
        tapString = "Toque Para Jugar";
        pauseString = "Juego Pausa";
        resumeString = "Currículum";
        restartString = "Reanudar";
        menuString = "Principal Menú";
        }else if(Application.systemLanguage == SystemLanguage.Japanese){
        scoring = "スコア";
        hScoring = "ハイ スコア";
        mushrooming = "キノコ";
        tMushrooming = "すべて キノコ";
        tapString = "再生するタップ";
        pauseString = "ゲーム 一時停止";
        resumeString = "履歴書";
        restartString = "再起動";
        menuString = "メイン メニュー";
        }else if(Application.systemLanguage == SystemLanguage.Chinese){
        scoring = "得分";
        hScoring = "高 得分";
        mushrooming = "蘑菇";
        tMushrooming = "所有 蘑菇";
        tapString = "点击玩";
        pauseString = "游戏 暂停";
        resumeString = "简历";
        restartString = "重新开始";
        menuString = "主 菜单";
        }else if(Application.systemLanguage == SystemLanguage.English){
        scoring = "Score";
        hScoring = "High Score";
        mushrooming = "Mushrooms";
        tMushrooming = "All Mushrooms";
        tapString = "Tap To Start";
        pauseString = "Games Pause";
        resumeString = "Resume";
        restartString = "Restart";
        menuString = "Main Menu";
        }
        
        
        // Keeps play waiting on the start screen until it is tapped.
        isGo = false;
        manager = GetComponent<csTempleRun>();
        changeTime = objectsTime;
        currentTime = 0;
        // Integer Random.Range excludes its upper bound, so this gives 1 (grass) or 2 (snow);
        // forceChange then advances it on the first Update, so play opens on snow or mud.
        CurrentObjects = Random.Range(1, 3);
        
    }

    void  Update (){
        if(isDead){
        // Lerp by deltaTime*3 closes that fraction of the gap each frame, e.g. at 60 fps about 5%
        // per frame toward the stored value.
        cxp = Mathf.Lerp(cxp, PlayerPrefs.GetFloat("xpPoints"), Time.deltaTime * 3);
        }
        // Escape leaves to scene 0 when dead, otherwise toggles pause; pausing sets only the flag
        // and OnGUI then sets timeScale to 0.
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if(isDead){
            Time.timeScale = 1;
            // XP at or above 100 is cleared before leaving, as the death-screen buttons also do.
            if(PlayerPrefs.GetFloat("xpPoints")>=100) PlayerPrefs.SetFloat("xpPoints", 0);
            Application.LoadLevel(0);
            }else if (isPause) {
                isPause = false;
                Time.timeScale = 1;
            } else {
                isPause = true;
            }
        }

        // Both timers stand still on the start screen and while paused.
        if(!isPause&&isGo){
        currentTime +=Time.deltaTime;
        cHurdleTime +=Time.deltaTime;
        }
        
        // With hurdleTime 5, hurdle turns true just after 5 s and false just after 10 s; resetting
        // to 0 drops the overshoot.
        if(cHurdleTime>hurdleTime){
        cHurdleTime=0;
            if(hurdle){
            hurdle=false;
            }else{
            hurdle=true;
            }
        }
        
        // Advances the cycle grass → snow → mud → grass. With objectsTime 60, a switch happens
        // once currentTime exceeds 60 s. A CurrentObjects value outside 1–3 matches no branch, so
        // nothing is swapped.
        if(currentTime>changeTime || forceChange){
        forceChange=false;
                if(CurrentObjects==(int)objects.grass){
                currentTime=0;
                CurrentObjects=(int)objects.snow;
                
                // The same prefabs at indices 0–5 fill both the regular and the bridge tile slots.
                manager.m_ITile = SnowObjects[0];
                manager.m_ITileBroken = SnowObjects[1];
                manager.m_ITileBrokenHalf = SnowObjects[2];
                manager.m_ITile_ObstacleJump = SnowObjects[3];
                manager.m_ITile_ObstacleDuck = SnowObjects[4];
                manager.m_LTile =SnowObjects[5];
            
                manager.m_Bridge_ITile = SnowObjects[0];
                manager.m_Bridge_ITileBroken = SnowObjects[1];
                manager.m_Bridge_ITileBrokenHalf = SnowObjects[2];
                manager.m_Bridge_ITile_ObstacleJump = SnowObjects[3];
                manager.m_Bridge_ITile_ObstacleDuck = SnowObjects[4];
                manager.m_Bridge_LTile = SnowObjects[5];
            
                manager.m_Bridge2Stone_ITile =SnowObjects[6];
                manager.m_Arch = SnowObjects[7];
                manager.m_Tree = SnowObjects[8];
            
                // Rocks, ruins and the column reuse the prefabs at indices 8 and 9.
                manager.m_Rock1 = SnowObjects[8];
                manager.m_Rock2 = SnowObjects[9];
                manager.m_Rock3 = SnowObjects[8];
                manager.m_Rock4 = SnowObjects[8];
            
                manager.m_Ruin1 = SnowObjects[8];
                manager.m_Ruin2 = SnowObjects[9];
                manager.m_Column = SnowObjects[8];
                }else if (CurrentObjects==(int)objects.snow){
                currentTime=0;
                CurrentObjects=(int)objects.mud;
                
                // Uses the same slot layout as the snow branch.
                manager.m_ITile = MudObjects[0];
                manager.m_ITileBroken = MudObjects[1];
                manager.m_ITileBrokenHalf = MudObjects[2];
                manager.m_ITile_ObstacleJump = MudObjects[3];
                manager.m_ITile_ObstacleDuck = MudObjects[4];
                manager.m_LTile = MudObjects[5];
            
                manager.m_Bridge_ITile = MudObjects[0];
                manager.m_Bridge_ITileBroken = MudObjects[1];
                manager.m_Bridge_ITileBrokenHalf = MudObjects[2];
                manager.m_Bridge_ITile_ObstacleJump = MudObjects[3];
                manager.m_Bridge_ITile_ObstacleDuck = MudObjects[4];
                manager.m_Bridge_LTile = MudObjects[5];
            
                manager.m_Bridge2Stone_ITile = MudObjects[6];
                manager.m_Arch = MudObjects[7];
                manager.m_Tree = MudObjects[8];
            
                manager.m_Rock1 = MudObjects[8];
                manager.m_Rock2 = MudObjects[9];
                manager.m_Rock3 = MudObjects[8];
                manager.m_Rock4 = MudObjects[8];
            
                manager.m_Ruin1 = MudObjects[8];
                manager.m_Ruin2 = MudObjects[9];
                manager.m_Column = MudObjects[8];
                }else if(CurrentObjects==(int)objects.mud){
                currentTime=0;
                CurrentObjects=(int)objects.grass;
                // Uses the same slot layout as the snow branch.
                manager.m_ITile = GrassObjects[0];
                manager.m_ITileBroken = GrassObjects[1];
                manager.m_ITileBrokenHalf = GrassObjects[2];
                manager.m_ITile_ObstacleJump = GrassObjects[3];
                manager.m_ITile_ObstacleDuck = GrassObjects[4];
                manager.m_LTile = GrassObjects[5];
            
                manager.m_Bridge_ITile = GrassObjects[0];
                manager.m_Bridge_ITileBroken = GrassObjects[1];
                manager.m_Bridge_ITileBrokenHalf = GrassObjects[2];
                manager.m_Bridge_ITile_ObstacleJump = GrassObjects[3];
                manager.m_Bridge_ITile_ObstacleDuck = GrassObjects[4];
                manager.m_Bridge_LTile = GrassObjects[5];
            
                manager.m_Bridge2Stone_ITile = GrassObjects[6];
                manager.m_Arch = GrassObjects[7];
                manager.m_Tree = GrassObjects[8];
            
                manager.m_Rock1 = GrassObjects[8];
                manager.m_Rock2 = GrassObjects[9];
                manager.m_Rock3 = GrassObjects[8];
                manager.m_Rock4 = GrassObjects[8];
            
                manager.m_Ruin1 = GrassObjects[8];
                manager.m_Ruin2 = GrassObjects[9];
                manager.m_Column = GrassObjects[8];
                }
                
                
        }
    }
/// <summary>
/// Sections are checked in order: start screen, pause menu, death screen, then the in-run counters;
/// the death screen and the counters are mutually exclusive.
/// </summary>
void OnGUI(){

// For Pause and Home Screen //
  
GUI.skin.label.font = font;
GUI.skin.label.alignment =TextAnchor.MiddleCenter;

// Time stays frozen until the full-screen invisible button is pressed, which starts play.
if(!isGo && !isPause){
Time.timeScale = 0;
GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), isgoTx);
    if(GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty,emptyStyle)){
    isGo = true;
    Time.timeScale = 1;
    }
    GUI.Label(new Rect(Screen.width / 2 - 150, Screen.height / 2, 300, 50),tapString);
}
        // timeScale is set to 0 on every GUI pass while paused, so play stays frozen whichever way
        // isPause became true.
        if (isPause) {
            Time.timeScale = 0;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), isgoTx);
            GUI.Label(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 150, 300, 50),pauseString);
            //pause
            if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 100, 200, 50),resumeString,buttonStyle)) {
                // Resume also clears isGo, so the start screen returns and play waits for another
                // tap.
                isPause = false;
                isGo = false;
                Time.timeScale = 1;
            }
            
            if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 40, 200, 50),restartString,buttonStyle)) {
                isPause =false;
                // Time.timeScale is global and persists across scene loads, so it is restored
                // before reloading.
                Time.timeScale = 1;
                Application.LoadLevel(Application.loadedLevel);
            }
            
            if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 20, 200, 50),menuString,buttonStyle)) {
                isPause =false;
                Time.timeScale = 1;
                Application.LoadLevel(0);
            }
        }
// Score lines below are drawn left-aligned.
GUI.skin.label.alignment =TextAnchor.MiddleLeft;
if(isDead){
    // showAds makes the interstitial appear only once per death, since OnGUI runs many times; it
    // is reset only by a scene reload.
    if(!showAds){
        showAds = true;
        NewAdmob.Admob.ShowInterstitial();
    }
GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), manager.m_LOGO);
////////SCORES//////
GUI.Label(new Rect(Screen.width/2-Screen.width/1.5f/2, 180f, Screen.width/1.5f, 40f), scoring+": "+ manager.m_distanceRunBest.ToString());
// Shows the coins from this run; the next two lines show the stored totals, which read as 0 when
// the keys are missing.
GUI.Label(new Rect(Screen.width/2-Screen.width/1.5f/2, 210f, Screen.width/1.5f, 40f), mushrooming+": "+ manager.m_coinsCollected.ToString());
GUI.Label(new Rect(Screen.width/2-Screen.width/1.5f/2, 240f, Screen.width/1.5f, 40f), hScoring+": "+ PlayerPrefs.GetInt("bestDistance").ToString());
GUI.Label(new Rect(Screen.width/2-Screen.width/1.5f/2, 270f, Screen.width/1.5f, 40f), tMushrooming+": "+ PlayerPrefs.GetInt("coins").ToString());

// These locals hide the public w and h fields inside this block.
float w = Screen.width;
float h = Screen.height;

    // Hit areas scale with the screen, e.g. on 1080×1920 this replay button spans x ≈ 302 to 800,
    // starting at y = 1600 and about 177 px tall.
    if(GUI.Button(new Rect(w/3.57f, h/1.2f, w/2.17f, h/10.83f), string.Empty,emptyStyle)){
    if(PlayerPrefs.GetFloat("xpPoints")>=100){
    PlayerPrefs.SetFloat("xpPoints", 0);
    }    
        Application.LoadLevel(Application.loadedLevel);
    }
    
    // Menu button sits above replay at h/1.38, about y = 1391 on a 1920-high screen.
    if(GUI.Button(new Rect(w/3.57f, h/1.38f, w/2.17f, h/10.83f), string.Empty, emptyStyle)){
    if(PlayerPrefs.GetFloat("xpPoints")>=100){
    PlayerPrefs.SetFloat("xpPoints", 0);
    }    
        Application.LoadLevel(0);
    }
    
}
else if(isGo&&!isPause){
float w = Screen.width;
float h = Screen.height;
// Each counter draws an empty styled background box, then the value text in a larger box at the
// same origin.
GUI.Box(new Rect(w/28,h/4,w/10,h/15),string.Empty, scoreStyle);
GUI.Box(new Rect(w/28,h/4,w/7.75f,h/11.96f),manager.m_distanceRun.ToString(),textStyle);
GUI.Box(new Rect(w/28,h/6.51f,w/10,h/15),string.Empty, mashroomStyle);
GUI.Box(new Rect(w/28,h/6.51f,w/7.75f,h/11.96f),manager.m_coinsCollected.ToString(),textStyle);
    }
}
    
}
