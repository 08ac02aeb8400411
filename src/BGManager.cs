/*
 * Scrolls the streak object's texture sideways as game time passes, and exposes the first instance
 * to wake through a static field so that a per-frame caller can reach it.
 */
using Vector2 = UnityEngine.Vector2;

public class BGManager : UnityEngine.MonoBehaviour
{

    public static BGManager instance;
    
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject g_streak;

    public static BGManager GetInstance()
    {
        return instance;
    }

    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        if (instance == null)
        {
           instance = this;
        }
    }

    public void UpdateBGElements()
    {
        // The offset grows by 0.04 per second of scaled time, so it reaches 1.0 after 25 seconds
        // and stops moving while timeScale is 0.
        g_streak.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = new UnityEngine.Vector2(0.04f * UnityEngine.Time.time, 0);

    }



}
