/// <summary>
/// The two states SoundButton alternates between on each press, starting at SoundOn.
/// </summary>
public enum SoundButtonState {
	SoundOn,
	SoundOff
}
