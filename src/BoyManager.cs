/*
 * Shows, hides and animates the boy object by writing a state number to its Animator's "BoyState"
 * integer, and reads that number back as a state; each in-game frame, a boy in BlowStart is moved
 * on to Blowing.
 */
using UnityEngine;

public class BoyManager : MonoBehaviour
{
    [SerializeField]
    private GameObject Boy;

    public BoyAnimStates g_currentBoyAnimState;
    public static BoyManager instance;

    public static BoyManager GetInstance()
    {
        return instance;
    }

    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        // Only the first instance to wake is kept, and later ones leave the static reference
        // untouched.
        if (instance == null)
        {
            instance = this;
        }
    }

    public void HideBoyInstance()
    {
        if (Boy != null)
        {
            Boy.gameObject.GetComponent<UnityEngine.Renderer>().enabled = false;
        }                                            
    }

    public void InitBoyManager()
    {
        if (Boy != null)
        {
            Boy.gameObject.GetComponent<UnityEngine.Renderer>().enabled = true;
        }  
    }

    public void PlayBoyAnimation(BoyAnimStates NextAnimState)
    {
        if (Boy != null)
        {
            // GetHashCode on an enum gives its underlying integer, which becomes the animator
            // parameter.
            Boy.GetComponent<Animator>().SetInteger("BoyState", NextAnimState.GetHashCode());
        
        }       
    }

    public BoyAnimStates GetBoyAnimationState()
    {
        // This stays 0 when no boy is assigned, and 0 is read back as Idle.
        int l_animIndex = 0;
        if (Boy != null)
        {
            l_animIndex = Boy.GetComponent<Animator>().GetInteger("BoyState");
        }

        return GetAnimState(l_animIndex);
    }

    private BoyAnimStates GetAnimState(int l_stateInterger)
    {
        BoyAnimStates l_boyAnimState = BoyAnimStates.Idle;

        // Maps 0 to Idle, 1 to BlowStart, 2 to Blowing and 3 to BlowEnd; any other number falls
        // through to the Idle default.
        switch (l_stateInterger)
        {
            case 0:
                l_boyAnimState = BoyAnimStates.Idle;
                break;
            case 1:
                l_boyAnimState = BoyAnimStates.BlowStart;
                break;
            case 2:
                l_boyAnimState = BoyAnimStates.Blowing;
                break;
            case 3:
                l_boyAnimState = BoyAnimStates.BlowEnd;
                break;

            default:
                break;
        }

        return l_boyAnimState;
    }

    /// <summary>
    /// Moves a boy in BlowStart on to Blowing, as the end of the BlowStart animation would.
    /// </summary>
    public void UpdateBoyManager()
    {
        // MainDirector calls this every frame while InGame, so the parameter holds BlowStart for
        // at most one frame before Blowing replaces it.
        if (GetBoyAnimationState() == BoyAnimStates.BlowStart)
        {
            PlayBoyAnimation(BoyAnimStates.Blowing);
        }
    }



}
