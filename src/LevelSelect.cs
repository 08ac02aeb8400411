/*
 * Stores the chosen level as both the current level and the unlock level, and for levels that have
 * a case it loads fixed settings into the shared currentLevelInfo.
 */
using Vector2 = UnityEngine.Vector2;
using Debug = UnityEngine.Debug;


public class LevelSelect : UnityEngine.MonoBehaviour
{

    public static LevelSelect instance;
    public LevelInfo currentLevelInfo = new LevelInfo();

    public static LevelSelect GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void SetCurrentLevelInfo(int l_currentLevel)
    {
        Debug.Log("SetCurrentLevelInfo" + l_currentLevel);

        Utilities.currentLevel = l_currentLevel;
        Utilities.CurrentUnlockLevel = l_currentLevel;
        //I Override the values here
        switch (l_currentLevel)
        {
            // Only levels 1 and 10 have settings here, so any other level leaves currentLevelInfo
            // as it was, which is a default LevelInfo if nothing set it earlier.
            case 1:
                currentLevelInfo.SetLevelInfo(new Vector2(-10f, -2f), new Vector2(40f, 50f), 50, 0.4f, 1f, 200f, 30);
                break;
            case 10:
                currentLevelInfo.SetLevelInfo(new Vector2(-13f, -7f), new Vector2(40f, 50f), 40, 0.2f, 1f, 200f, 30);
                break;
        }
    }

}
