/*
 * Exercises single scripts outside any scene. Each test resets the engine to the empty scene,
 * builds lone objects with New, sets their fields by hand and advances time with Scenes.Run at
 * twenty frames per second. Events are checked through Counted, whose listener increments a shared
 * one-item array.
 */
using MalbersAnimations;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

// The scripts that no scene holds, each on the fewest objects it needs.
public class ComponentTests
{
	static ComponentTests ()
	{
		Engine.scenes.Add (("Empty", () => { }));
	}

	public ComponentTests ()
	{
		// xUnit makes a new instance for each test, so this reset runs before every test and no
		// object, coroutine or pref from an earlier test remains.
		Engine.Reset ("Empty");
	}

	static T New<T> (float z = 0) where T : Component, new()
	{
		GameObject g = new GameObject (typeof (T).Name);
		g.transform.position = new Vector3 (0, 0, z);
		// Every GameObject already has a Transform, so New<Transform> returns that one instead of
		// adding a second.
		return g.GetComponent<T> () ?? g.AddComponent<T> ();
	}

	static UnityEvent Counted (int[] count)
	{
		UnityEvent e = new UnityEvent ();
		e.AddListener (() => count [0]++);
		return e;
	}

	[Fact]
	public void DelayedHealStopsAtMax ()
	{
		StatusC status = New<StatusC> ();
		status.health = 50;
		status.maxHealth = 100;
		FuncAddHealth heal = New<FuncAddHealth> ();
		heal.PlayerC = status.gameObject;
		heal.AddHealth (30);
		// The heal lands between 3.4 and 3.6 s after the call: 50 + 30 = 80. A second heal from 80
		// is held at maxHealth 100, and a third leaves 100.
		Scenes.Run (3.4f);
		Assert.Equal (50, status.health);
		Scenes.Run (0.2f);
		Assert.Equal (80, status.health);
		heal.AddHealth (30);
		Scenes.Run (3.6f);
		Assert.Equal (100, status.health);
		heal.AddHealth (30);
		Scenes.Run (3.6f);
		Assert.Equal (100, status.health);
	}

	[Fact]
	public void AttackFiresOneBulletThenCoolsDown ()
	{
		BulTAttack attack = New<BulTAttack> ();
		attack.AttackC = true;
		attack.PosAttack = attack.transform;
		attack.BulletC = new GameObject ("Bullet");
		CharacterController controller = New<CharacterController> ();
		// The controller is a child of the attacker. An attack disables it, a second attack 1.4 s
		// later fires nothing, and by 1.6 s the controller is enabled and firing works again.
		controller.transform.SetParent (attack.transform);
		attack.Attack ();
		GameObject bullet = GameObject.Find ("Bullet(Clone)");
		Assert.True (bullet);
		Assert.False (controller.enabled);
		// Removing the first bullet lets the later Find calls tell whether a new one was fired.
		Object.Destroy (bullet);
		Scenes.Run (1.4f);
		attack.Attack ();
		Assert.Null (GameObject.Find ("Bullet(Clone)"));
		Scenes.Run (0.2f);
		Assert.True (controller.enabled);
		attack.Attack ();
		Assert.True (GameObject.Find ("Bullet(Clone)"));
	}

	[Fact]
	public void FollowerRunsThenIdles ()
	{
		Transform player = New<Transform> (10.1f);
		FollowPlayer follower = New<FollowPlayer> ();
		Animator animator = follower.gameObject.AddComponent<Animator> ();
		follower.PlayerC = player;
		follower.speed = 5;
		follower.TargetStopDist = 3;
		Scenes.Run (0.5f);
		Assert.Equal ("Run", animator.state);
		// Starting 10.1 away at speed 5, half a second covers about 2.5, which leaves about 7.6,
		// within 0.3 of 7.7.
		Assert.Equal (7.7f, follower.Dist, 0.3f);
		Scenes.Run (2);
		Assert.Equal ("Idle", animator.state);
		Assert.InRange (follower.Dist, 2.5f, 3);
	}

	[Fact]
	public void CameraFollowsBehindAndAbove ()
	{
		Transform target = New<Transform> ();
		target.eulerAngles = new Vector3 (0, 90, 0);
		SmoothFollow follow = New<SmoothFollow> ();
		follow.target = target;
		Scenes.Run (0.1f);
		Assert.InRange (follow.transform.position.y, 0.1f, 1);
		Scenes.Run (5);
		// A target turned 90° faces +x, so the point 10 behind and 5 above it is (-10, 5, 0).
		Assert.True (Vector3.Distance (new Vector3 (-10, 5, 0), follow.transform.position) < 0.1f);
		Assert.Equal (90, follow.transform.eulerAngles.y, 0.1f);
	}

	[Fact]
	public void ArrowFacesItsTarget ()
	{
		ArrowLook arrow = New<ArrowLook> ();
		arrow.Target = New<Transform> ();
		arrow.Target.position = new Vector3 (5, 0, 0);
		Scenes.Run (0.1f);
		// A target 5 units along +x lies at yaw atan2(5, 0) = 90°.
		Assert.Equal (90, arrow.transform.eulerAngles.y, 0.1f);
	}

	[Fact]
	public void TouchingThePlayerFiresThenMovesIt ()
	{
		BoxCollider player = New<BoxCollider> ();
		player.gameObject.tag = "Player";
		PlayerAnim anim = New<PlayerAnim> ();
		anim.PosC = New<Transform> (20);
		float seenAt = -1;
		anim.OnPlayerFucn = new UnityEvent ();
		anim.OnPlayerFucn.AddListener (() => seenAt = player.transform.position.z);
		anim.gameObject.SendMessage ("OnTriggerEnter", New<BoxCollider> ());
		Assert.Equal (-1, seenAt);
		anim.gameObject.SendMessage ("OnTriggerEnter", player);
		// The listener saw z 0, so the event fires before the player is moved to PosC at z 20.
		Assert.Equal (0, seenAt);
		Assert.Equal (20, player.transform.position.z);
	}

	[Fact]
	public void ChaseStopsOnce ()
	{
		int[] count = { 0 };
		SetDist chase = New<SetDist> ();
		chase.OnChaseStop = Counted (count);
		chase.PlayerC = New<Transform> (10);
		Scenes.Run (0.1f);
		Assert.Equal (0, count [0]);
		chase.PlayerC.position = new Vector3 (0, 0, 2);
		Scenes.Run (0.5f);
		Assert.Equal (1, count [0]);
	}

	[Fact]
	public void AllyFollowsOnceWithin15 ()
	{
		SetFollowTarget leader = New<SetFollowTarget> ();
		AIfriendC ally = New<AIfriendC> (20);
		leader.Target = ally.transform;
		Scenes.Run (0.1f);
		Assert.Null (ally.followTarget);
		ally.transform.position = new Vector3 (0, 0, 10);
		Scenes.Run (0.1f);
		Assert.Equal (leader.transform, ally.followTarget);
		ally.followTarget = null;
		Scenes.Run (0.1f);
		// After the target is cleared by hand it is not set again, so the follow target is given
		// only once.
		Assert.Null (ally.followTarget);
	}

	[Fact]
	public void AnimalIsSentToPos1 ()
	{
		TargetSet set = New<TargetSet> ();
		AnimalAIControl ai = set.gameObject.AddComponent<AnimalAIControl> ();
		set.Pos1 = New<Transform> (5);
		set.Nextpos ();
		Assert.Equal (set.Pos1, ai.target);
	}

	[Fact]
	public void EventAfterClipAndDelay ()
	{
		int[] count = { 0 };
		UnitEvenCall call = New<UnitEvenCall> ();
		call.OnCallC = Counted (count);
		call.clipC = new AnimationClip { length = 1 };
		call.cTime = 0.5f;
		Scenes.Run (1.4f);
		Assert.Equal (0, count [0]);
		Scenes.Run (0.2f);
		// The event comes after the clip length of 1 plus cTime 0.5, so between 1.4 and 1.6 s.
		Assert.Equal (1, count [0]);
	}
}
