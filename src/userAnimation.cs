/*
 * Walks a player back and forth between two waypoints, moving only along x. While animate is true
 * it heads to waypoints[1], otherwise back to waypoints[0]. Within 0.3 of the target it plays idle
 * and counts down timeToStay, then flips animate to start the return leg. animatChange2 and
 * animatChange record which walking and idle cross-fades have played, so each starts once per leg.
 */
using UnityEngine;

public class userAnimation : MonoBehaviour {
	
	public bool animate=false;
	public Transform[] waypoints;
	public Transform player;
	public AnimationClip oldAnimation;
	public bool animatChange = false;
	public bool animatChange2 = false;
	public float ii;
	public float speed = 10.0f;
	
	public float distance;
	public float timeToStay = 3f;
	public float currentTime = 3f;
	void Start()
	{
		// ii holds the player's x and starts at the first waypoint's x; y and z are kept as they
		// are.
		ii=waypoints[0].transform.position.x;
	}

void Update () 
{
	if (animate) 
	{
		if(!animatChange2)
		{
			animatChange2=true;
			player.animation.CrossFade("WLObjMonkey_Walking");
			player.LookAt(waypoints[1]);
		}
		
		distance = Vector3.Distance(waypoints[1].transform.position, player.transform.position);
		ii=Mathf.MoveTowards(ii, waypoints[1].transform.position.x, Time.deltaTime * speed);
		player.transform.position=new Vector3(ii,player.transform.position.y, player.transform.position.z );
		
		if(Vector3.Distance(player.transform.position, waypoints[1].transform.position)<0.3f)
		{
			
			// The countdown restarts from timeToStay only after reaching zero, e.g. 3 seconds by
			// default.
			if (currentTime >= 0.0f) 
			{
				currentTime-=Time.deltaTime;
			}
			
			if(currentTime <= 0.0f) 
			{
				animate= false;
				currentTime = timeToStay;
			}

			if(!animatChange)
			{
				animatChange=true;
				player.animation.CrossFade("WLObjMonkey_Idle");
			}
		}


	}else
	if(!animate)
	{
		if(animatChange2)
		{
			animatChange2=false;
			player.animation.CrossFade("WLObjMonkey_Walking");
			player.LookAt(waypoints[0]);
		}

        distance = Vector3.Distance(waypoints[0].transform.position, player.transform.position);
		ii=Mathf.MoveTowards(ii, waypoints[0].transform.position.x, Time.deltaTime * speed);
		player.transform.position=new Vector3(ii,player.transform.position.y, player.transform.position.z );
		
		if(Vector3.Distance(player.transform.position, waypoints[0].transform.position)<0.3f)
		{
			if (currentTime >= 0.0f) 
			{
				currentTime-=Time.deltaTime;
			}
			
			if(currentTime <= 0.0f) 
			{
				animate= true;
				currentTime = timeToStay;
			}

			if(animatChange)
			{
				animatChange=false;
				player.animation.CrossFade("WLObjMonkey_Idle");
			}
		}

	}
	}
}
