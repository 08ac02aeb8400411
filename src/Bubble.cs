using UnityEngine;

/// <summary>
/// One bubble of BubbleManager's pool. Its life counts physics steps; the power-up (0 none, 1 +5,
/// 2 +10, 3 bad) shows on its Animator.
/// </summary>
public class Bubble : MonoBehaviour {

	public bool IsAlive;

	Vector3 g_velocity;
	float g_life;
	int g_powerUpValue;

	public void InitBubble(Vector3 l_position, Vector3 l_velocity, float l_life)
	{
		InitBubble(l_position, l_velocity, l_life, 0);
	}

	public void InitBubble(Vector3 l_position, Vector3 l_velocity, float l_life, int l_powerUpValue)
	{
		transform.localPosition = l_position;
		g_velocity = l_velocity;
		g_life = l_life;
		g_powerUpValue = l_powerUpValue;
		GetComponent<Animator>().SetInteger("PowerUp", g_powerUpValue);
	}

	public void ShowBubble()
	{
		gameObject.SetActive(true);
	}

	/// <summary>
	/// A bubble whose life runs out got away: it counts as missed.
	/// </summary>
	public void UpdateBubble()
	{
		transform.Translate(g_velocity * Time.deltaTime);
		g_life--;
		if (g_life <= 0)
		{
			Utilities.MissedBubbleCount++;
			ResetBubble();
		}
	}

	public void ResetBubble()
	{
		IsAlive = false;
		gameObject.SetActive(false);
	}

	public void DisablePowerUps()
	{
		g_powerUpValue = 0;
		GetComponent<Animator>().SetInteger("PowerUp", g_powerUpValue);
	}

	/// <summary>
	/// Power-ups 0, 1, 2 and 3 give the multipliers 1, 5, 10 and -1 (a lost life).
	/// </summary>
	public void PlayBurstAnimation()
	{
		SoundManager.GetInstance().PlaySound(SoundManager.GetInstance().GetAudioClip(GameSounds.BUBBLE_BURST));
		int l_multiplier = 1;
		if (g_powerUpValue == 1) {
			l_multiplier = 5;
		} else if (g_powerUpValue == 2) {
			l_multiplier = 10;
		} else if (g_powerUpValue == 3) {
			l_multiplier = -1;
		}
		BubbleManager.GetInstance().UpdateBubbleCount(l_multiplier);
		PowerUpManager.GetInstance().InitPowerUp(l_multiplier, transform.position);
		if (l_multiplier == 5 || l_multiplier == 10) {
			PowerUpManager.GetInstance().PlayParticles();
			SoundManager.GetInstance().PlaySound(SoundManager.GetInstance().GetAudioClip(l_multiplier == 5 ? GameSounds.COLLECT_5 : GameSounds.COLLECT_10));
		}
		ResetBubble();
	}

	void OnMouseDown()
	{
		if (IsAlive && MainDirector.currentGameState == GameStates.InGame && !Utilities.g_isInputDisabled)
		{
			PlayBurstAnimation();
		}
	}
}
