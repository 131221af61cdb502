/*
 * Drives a bird through a queue of named tasks, each run by the DoWork coroutine for its queueTime
 * before the next one starts. AddQueue appends a task and starts DoWork only when myWork is null,
 * so only one runner advances the queue at a time. When the queue empties while the bird is on the
 * ground, DoWork queues a random idle task, so ground behaviour keeps going. Movement uses iTween
 * paths whose oncomplete callbacks chain the flying, landing and walking steps and update state.
 * GiveAdvice interrupts the queue to reach a target, and stopWork holds the queue until EndAdvice
 * or BackToWork add a peck task.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BirdScript : MonoBehaviour {
	Transform tran;
	public Transform[] starts;
	public Transform[] walks;
	public Transform[] lands;
	public Transform[] FlyPath;
	public Animation anim;
	/// <summary>
	/// Control points of the latest flight path, also drawn by OnDrawGizmos.
	/// </summary>
	Vector3[] p;
	/// <summary>
	/// Ground point that land() moves to after the curved approach ends short of it.
	/// </summary>
	Vector3 landPos;
	public Transform shadow;
	public float heightY;
	/// <summary>
	/// Pending tasks; index 0 is the one DoWork is running.
	/// </summary>
	public List<BirdQueue> myQueue;
	/// <summary>
	/// Task currently being run; null tells AddQueue that no DoWork runner is active.
	/// </summary>
	BirdQueue myWork;
	/// <summary>
	/// While true, a DoWork that finishes its wait does not advance the queue.
	/// </summary>
	bool stopWork = false;
	bool isAdvice = false;
	public AudioClip[] sfx;
	public Transform moveTarget;
	/// <summary>
	/// Index into lands, and also reused as the current index into walks by the walk methods.
	/// </summary>
	public int lastLanding;
	public float thinkTime;
	public bState state = bState.OutScreen;
	// Use this for initialization
	void Start () {
		tran = transform;
		myQueue = new List<BirdQueue>();
		// Detached so it is positioned on its own; FixedUpdate keeps it under the bird.
		shadow.parent = null;
		
		if(anim == null)
			return;
		
		anim.CrossFade("Idle");
		// Fly, Idle and Hurt share the base layers, while Wing, Laugh, Peck, Search and Spin on
		// layer 2 play over Idle and Fly, and Hurt on layer 3 overrides both.
		anim["Idle"].layer = 1;
		anim["Fly"].layer = 1;
		anim["Hurt"].layer = 3;
		
		anim["Wing"].layer = 2;
		anim["Laugh"].layer = 2;
		anim["Peck"].layer = 2;
		anim["Search"].layer = 2;
		anim["Spin"].layer = 2;
	}
	
	void FixedUpdate()
	{
		// The shadow follows the bird's x and z but always stays at the fixed height heightY.
		Vector3 p = tran.position;
		p.y = heightY;
		shadow.position = p;
	}
	
	IEnumerator DoWork()
	{
		myWork = myQueue[0];
		// Local copy lets the code after the wait tell whether this task was replaced meanwhile.
		BirdQueue work = myWork;
		int rand = 0;
		switch(myWork.type)
		{
			case "fly":
				// A flight starts only when the bird is OutScreen; then landing and circling are
				// equally likely.
				rand = Random.Range(0, 2);
				if( state == bState.OnGround || state == bState.Flying )
				{
				}else if(rand == 0)
				{
					Landing();
				}
				else if(rand == 1)
				{
					FlyAround();
				}
				break;
			
			case "flyout":
				FlyOut();
				break;
			
			case "walk":
				// Walks to the next or the previous walk point, and half the time also queues a 2
				// s turnface.
				rand = Random.Range(0, 2);
				if(rand == 0)
					SetWalkPath();
				else if(rand == 1)
					SetWalkPathInverse();
				rand = Random.Range(0, 2);
				if(rand == 0)
					AddQueue(new BirdQueue("turnface", 2f));
				break;
			
			case "looking":
				rand = Random.Range(0, 2);
				if(rand == 0)
				{
					anim.CrossFade("Search");
				}
				else if(rand == 1)
				{
					anim.CrossFade("Search2");
				}
				break;
			
			case "laugh":
				// Random.Range(0, 1) on ints always gives 0, so the laugh plays, with sfx[3] or
				// sfx[4] picked evenly.
				rand = Random.Range(0, 1);
				if(rand == 0)
				{
					anim.CrossFade("Laugh");
					int randomLaugh = Random.Range(0, 2);
					if(randomLaugh == 0)
					{
						audio.PlayOneShot(sfx[3]);
					}else
					{
						audio.PlayOneShot(sfx[4]);
					}
				}
				
				break;
			
			case "turnface":
				JumpTurn();
				break;
			
			case "action":
				rand = Random.Range(0, 1);
				if(rand == 0)
				{
					anim.CrossFade("Peck");
					audio.PlayOneShot(sfx[2]);
				}
				break;

			case "peck":
				anim.CrossFade("Peck");
				audio.PlayOneShot(sfx[2]);
				break;
		}
		
		// The wait is the task's queueTime, whether or not the movement it started has finished.
		yield return new WaitForSeconds( myWork.queueTime );
		// Advice and BackToWork stop the chain here; EndAdvice, BackToWork or ShotDown restarts it.
		// An item replaced during the wait (advice, ShotDown) has a new runner, so this one stops.
		if(stopWork || myWork != work)
			yield break;
		// Guarded because the queue can be emptied while this runner waits.
		if(myQueue.Count > 0)
			myQueue.RemoveAt(0);

		// Cleared first so that AddQueue below can start a new runner.
		myWork = null;

		if(myQueue.Count > 0)
			StartCoroutine( DoWork() );
		else if(state == bState.OnGround)
		{
			// Gives 0 to 3, so each of the four idle tasks is equally likely; for example 2 queues
			// a 5 s laugh.
			rand = Random.Range(0, 4) ;
			BirdQueue next;
			if(rand == 0)
				next = new BirdQueue("walk", 6f);
			else if(rand == 1)
				next = new BirdQueue("looking", 4f);
			else if(rand == 2)
				next = new BirdQueue("laugh", 5f);
			else if(rand == 3)
				next = new BirdQueue("action", 3f);
			else
				next = new BirdQueue("action", 4f);
			AddQueue(next);
		}
	}
	
	public enum bState
	{
		Flying,
		OnGround,
		OutScreen,
	}
	
	/// <summary>
	/// While a runner is active the new task only waits its turn in the list.
	/// </summary>
	public void AddQueue( BirdQueue queue)
	{
		myQueue.Add(queue);
		if(myWork != null)
			return;

		StartCoroutine( DoWork() );
	}
	
	/// <summary>
	/// Coroutine; it must be started with StartCoroutine to have any effect.
	/// </summary>
	public IEnumerator AddQueueWithDelay( BirdQueue queue, float delay )
	{
		yield return new WaitForSeconds(delay);
		AddQueue(queue);
	}

	void Landing()
	{
		state = bState.Flying;
		// Starts from a random start point raised one unit, then picks a normal or belly landing
		// evenly.
		int randStart = Random.Range(0, starts.Length);
		int randLand = Random.Range(0, 2);
		if(randLand == 0)
			Landing( starts[randStart].position + Vector3.up );
		else
			LandingBelly( starts[randStart].position + Vector3.up );
	}
	
	void Landing(Vector3 start)
	{
		state = bState.Flying;
		lastLanding = Random.Range(0, lands.Length);
		Vector3 p1 = start;
		Vector3 p2 = lands[lastLanding].position;
		Vector3 v =  p2-p1;
		
		//p[1],p[2] control the curve of flight
		Vector3 litlePoint = (p1 + v * stLand);
		Vector3 bigPoint = (p1 + v * ndLand) + Vector3.up*ndUp;
		// Look target is 20% past the landing spot and lkUp above it, so the bird faces forward
		// and down.
		Vector3 look = p1 + v * 1.2f + Vector3.up*lkUp;
		
		p = new Vector3[3];
		p[0] = p1;
		p[1] = litlePoint;
		p[2] = bigPoint;

		landPos = p2;
		
		anim.CrossFade("Fly");
		audio.PlayOneShot(sfx[1]);
		iTween.MoveTo(gameObject, iTween.Hash("path", p, "speed", speed, 
		                                      "movetopath", false, "looktarget",  look,
		                                      "easetype", iTween.EaseType.easeInSine, 
		                                      "oncomplete","land") );
	}
	
	public void LandingTo(Vector3 start, Vector3 to)
	{
		state = bState.Flying;
		// The random index is not used for the target here, but it moves the walk index used
		// later.
		lastLanding = Random.Range(0, lands.Length);
		Vector3 p1 = start;
		Vector3 p2 = to;
		Vector3 v =  p2-p1;
		
		//p[1],p[2] control the curve of flight
		Vector3 litlePoint = (p1 + v * stLand);
		Vector3 bigPoint = (p1 + v * ndLand) + Vector3.up*ndUp;
		Vector3 look = p1 + v * 1.2f + Vector3.up*lkUp;
		
		p = new Vector3[3];
		p[0] = p1;
		p[1] = litlePoint;
		p[2] = bigPoint;

		landPos = p2;
		
		anim.CrossFade("Fly");
		audio.PlayOneShot(sfx[1]);
		iTween.MoveTo(gameObject, iTween.Hash("path", p, "speed", speed, 
		                                      "movetopath", false, "looktarget",  look,
		                                      "easetype", iTween.EaseType.easeInSine, 
		                                      "oncomplete","land") );
	}
	
	void Pecking()
	{
		if(isAdvice)
		{
		}
	}
	
	/// <summary>
	/// Five-point path: start, a midpoint, the landing spot, then a slide of bellySlide past it;
	/// with bellySlide 0.5, p[3] is 0.4 past and 0.11 lower, p[4] 0.5 past.
	/// </summary>
	void LandingBelly(Vector3 start)
	{
		state = bState.Flying;
		lastLanding = Random.Range(0, lands.Length);
		p = new Vector3[5];
		
		p[0] = start;
		p[2] = lands[lastLanding].position;
		Vector3 v = p[2]-p[0];
		
		// Shifts the midpoint by a tenth of the height change; dropping 2 units lowers it by a
		// further 0.2.
		p[1] = p[0] + v*0.5f + v.y*0.1f*Vector3.up;
		
		Vector3 v2 = v;
		// Flattened so the slide after touchdown stays horizontal.
		v2.y = 0;
		p[4] = p[2] + v2.normalized*bellySlide;
		p[3] = p[2] + v2.normalized*bellySlide*0.8f + Vector3.up*-0.11f;
		
		anim.CrossFade("Fly");
		audio.PlayOneShot(sfx[1]);
		Hashtable hash = new Hashtable();
		hash.Add("path", p);
		hash.Add("speed", speed*0.8f);
		hash.Add("movetopath", false);
		hash.Add("orienttopath", true);

		hash.Add("easetype", iTween.EaseType.easeOutSine);
		// Ends in bellyLand, skipping land() because the path already finishes on the ground.
		hash.Add("oncomplete", "bellyLand");
		iTween.MoveTo(gameObject, hash);
	}
	void land()
	{
		bool needToRecalculate = false;
		string next = "bellyLand";
		// needToRecalculate is always false here, so the bird always goes Idle and finishes in
		// endLand.
		if(needToRecalculate == false)
		{
			anim.CrossFade("Idle");
			next = "endLand";
		}
		Hashtable hash = new Hashtable();
		hash.Add("position", landPos);
		hash.Add("speed", speed);
		hash.Add("easetype", iTween.EaseType.easeInSine);
		hash.Add("oncomplete", next);
		iTween.MoveTo(gameObject, hash);
	}
	
	void endLand()
	{
		// A landing made for advice ends the advice here, queueing a peck.
		if(stopWork)
		{
			EndAdvice();
		}
		
		//zero-out the direction
		Vector3 look = tran.forward;
		// Removes pitch so the bird stands level, facing the same horizontal direction.
		look.y = 0;
		transform.LookAt(tran.position + look.normalized);
		state = bState.OnGround;
		Pecking();
	}
	void bellyLand()
	{
		anim.CrossFade("Idle");
		endLand();
	}
	
	void FlyAround()
	{
		state = bState.Flying;
		anim.CrossFade("Fly");
		audio.PlayOneShot(sfx[1]);
		
		//setup flyPath
		int[] array = {1, 3};
		// Rotates the waypoint order by 1 or 3; with 5 points and 3 the order is 3, 4, 0, 1, 2.
		int randPath = array[Random.Range(0, array.Length)];
		Vector3[] flyPath = new Vector3[FlyPath.Length];
		for(int i = 0; i<flyPath.Length; i++)
		{
			int index = (i + randPath)%FlyPath.Length;
			flyPath[i] = FlyPath[index].position;
			if(i==0)
				flyPath[i] += Vector3.up*1;
		}
		
		iTween.MoveTo(gameObject, iTween.Hash("path", flyPath, "speed", speed, 
		                                      "movetopath", false, "orienttopath", true, 
		                                      "easetype", iTween.EaseType.linear, 
		                                      "oncomplete","endFlyAround") );
	}
	
	void endFlyAround()
	{
		int rand = Random.Range(0, 2);
		if(rand == 0)
			Landing(tran.position);
		else
			LandingBelly(tran.position);
	}
	
	/// <summary>
	/// Hops in place, peaking walkUp high, and turns over 1 s to face the main camera horizontally.
	/// </summary>
	void JumpTurn()
	{
		Vector3 to = tran.position;
		anim.CrossFade("Wing");
		Vector3[] p = new Vector3[3];
		p[0] = tran.position;
		p[1] = p[0] + (to-p[0])*0.5f + Vector3.up*walkUp;
		p[2] = to;
		iTween.MoveTo(gameObject, iTween.Hash("path", p, "movetopath", false, "speed", walkSpeed, "easetype", iTween.EaseType.easeInOutSine));
		Vector3 look = Camera.main.transform.position-to;
		look.y = 0;
		iTween.LookTo(gameObject, to+look, 1f);
	}
	
	
	/// <summary>
	/// Distance covered by each hop when walking.
	/// </summary>
	public float walkStep = 0.2f;
	public float walkUp	= 0.2f;
	public float walkSpeed = 2f;
	/// <summary>
	/// One arcing hop toward next; its oncomplete calls WalkPath, forming the walking loop.
	/// </summary>
	void WalkSeq(Vector3 next)
	{
		anim.CrossFade("Wing");
		Vector3[] p = new Vector3[3];
		p[0] = tran.position;
		p[1] = p[0] + (next-p[0])*0.5f + Vector3.up*walkUp;
		p[2] = next;
		iTween.MoveTo(gameObject, iTween.Hash("path", p, "movetopath", false, "speed", walkSpeed, "easetype", iTween.EaseType.easeInOutSine, 
		                                      "oncomplete", "WalkPath"));
		iTween.LookTo(gameObject, next, 1f);
	}
	public float stopNearTarget = 1f;
	void WalkPath()
	{
		//walk toward to target( use moveTarget's position )
		float dis = Vector3.Distance(tran.position, moveTarget.position);
		//reach target ; stop walking
		if(dis < stopNearTarget)
		{
			if(stopWork)
				EndAdvice();
			return;
		}
		//keep walking
		Vector3 v = moveTarget.position - tran.position;
		Vector3 next = tran.position + v.normalized*walkStep;
		WalkSeq(next);
		
	}
	
	public void SetWalkPath(Vector3 to)
	{
		moveTarget.position = to;
		WalkPath();
	}
	public void SetWalkPath()
	{
		// Steps to the next walk point, wrapping at the end of walks.
		lastLanding = (lastLanding+1)%walks.Length;
		Vector3 to = walks[lastLanding].position;
		moveTarget.position = to;
		WalkPath();
	}
	public void SetWalkPathInverse()
	{
		// Adding walks.Length keeps the value non-negative; with 4 points, 0 becomes 3.
		lastLanding = (lastLanding-1+walks.Length)%walks.Length;
		Vector3 to = walks[lastLanding].position;
		moveTarget.position = to;
		WalkPath();
	}
	
	void ShotDown()
	{
		myQueue.Clear();
		// myWork and stopWork are cleared so AddQueue starts the flyout at once and it can end.
		myWork = null;
		stopWork = false;
		// Stops the current clip so the Hurt crossfade in FlyOut starts cleanly.
		anim.Stop();
		AddQueue(new BirdQueue("flyout", 8f));
	}
	void FlyOut()
	{
		PlaytomicManager.P3_2_ClickBird();
		state = bState.Flying;
		anim.CrossFade("Hurt", 0.1f);
		int randomHurt = Random.Range(0, 2);
		if(randomHurt == 0)
		{
			audio.PlayOneShot(sfx[5]);
		}else
		{
			audio.PlayOneShot(sfx[6]);
		}
		
		// Jumps 1.5 times walkUp in 0.5 s with an overshooting ease, then flyout2 flies away.
		float upTime = 0.5f;
		iTween.MoveTo(gameObject, iTween.Hash("y", walkUp*1.5f+tran.position.y, "time", upTime, 
		                                      "easetype", iTween.EaseType.easeOutBack,
		                                      "oncomplete", "flyout2"));
	}
	void flyout2()
	{
		anim.CrossFade("Fly");
		
		audio.PlayOneShot(sfx[1]);
		// Leaves toward a random start point; endFlyout then marks it OutScreen so a later fly
		// task can bring it back.
		Vector3 target = starts[Random.Range(0, starts.Length)].position;
		iTween.LookTo(gameObject, iTween.Hash("looktarget", target, "time", 0.5f) );
		iTween.MoveTo(gameObject, iTween.Hash("position", target, "speed", speed, 
		                                      "easetype", iTween.EaseType.linear, "oncomplete", "endFlyout") );
	}
	void endFlyout()
	{
		state = bState.OutScreen;
	}
	
	/// <summary>
	/// Base speed for the flight paths; belly landings use 80% of it.
	/// </summary>
	public float speed = 4f;
	public float stLand = 0.9f;
	public float ndLand = 0.95f;
	public float ndUp = 0.05f;
	
	public float lkUp = 1f;
	public float bellySlide = 0.5f;
	
	void OnDrawGizmos()
	{
		if(p!=null)
		{
			iTween.DrawPathGizmos(p);
			foreach(Vector3 item in p)
			{
				Gizmos.DrawSphere(item, 0.05f);
			}
		}
	}
	
	/// <summary>
	/// Clearing myWork makes the waiting DoWork see a replaced task and stop; stopWork keeps later
	/// runners from advancing until arrival.
	/// </summary>
	public void GiveAdvice(Vector3 target)
	{
		//reset work
		isAdvice = true;
		stopWork = true;
		myWork = null;
		myQueue.Clear();
		
		// On the ground it walks to the target; otherwise it flies there from its current
		// position.
		if(state == bState.OnGround)
			SetWalkPath(target);
		else
			LandingTo( tran.position, target);
	}
	
	/// <summary>
	/// Clears stopWork and queues a 4 s peck, which starts a runner because GiveAdvice left myWork
	/// null.
	/// </summary>
	void EndAdvice()
	{
		stopWork = false;
		AddQueue(new BirdQueue("peck", 4f));
	}
	
	/// <summary>
	/// Coroutine that holds the queue for time seconds, then resumes it with a peck.
	/// </summary>
	IEnumerator BackToWork( float time)
	{
		stopWork = true;
		yield return new WaitForSeconds(time);
		stopWork = false;
		AddQueue(new BirdQueue("peck", 4f));
	}
}
