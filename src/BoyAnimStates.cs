/// <summary>
/// BoyManager passes the number to the boy's Animator.
/// </summary>
public enum BoyAnimStates {
	Idle = 0,
	BlowStart = 1,
	Blowing = 2,
	BlowEnd = 3
}
