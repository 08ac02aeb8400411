/*
 * Spawns score pop-up objects into a ten-slot array and moves every live one upward each update,
 * with g_count pointing at the next free slot.
 */
using UnityEngine;

public class PowerUpManager : MonoBehaviour {
	public static PowerUpManager instance;
	[SerializeField]	ParticleSystem g_particleSystem;
	[SerializeField] GameObject PowerUp10;
	[SerializeField] GameObject PowerUp5;
	
	GameObject[] g_score=new GameObject[10];
	int g_count;
	
	public static PowerUpManager GetInstance()
	{
		return instance;
	}
	void Awake()
	{
		if(instance==null)
			instance=this;
	}
	
	public void PlayParticles(){
		g_particleSystem.Play();
	}
	public void InitPowerUp(int l_type,Vector3 l_pos)
	{
		l_pos =new Vector3(l_pos.x,l_pos.y,-10);
		// Types below 2 spawn nothing; 5 uses PowerUp5 and any other value, e.g. 10, uses
		// PowerUp10.
		if(l_type<2){
			return;
		}
		
		GameObject obj;
		
		if(l_type==5)
		{
			 obj=PowerUp5;
		}
		else
		{
			 obj=PowerUp10;
		}
		
		g_score[g_count]=Instantiate(obj,l_pos,Quaternion.identity);
		
		GetNextAvailablePosition();
		
	}
	
	public void UpdatePowerUp()
	{
		for(int i=0;i<g_score.Length;i++)
		{
			if(g_score[i]!=null)
			{
				g_score[i].gameObject.transform.Translate(new Vector3(0f,1f,0f)*Time.deltaTime*7F);
			}	
		}
	}
	
	void GetNextAvailablePosition()
	{
		for(int i=0;i<g_score.Length;i++)
		{
			// Destroyed Unity objects compare equal to null, so their slots become free again.
			if(g_score[i]==null)
			{
				g_count=i;
				break;
			}
		}
	}
}
