/*
 * Spins the object around its Z axis every frame in a pattern picked by level: steady spin, speed
 * swinging between minSpeed and maxSpeed, direction flips and short pauses. Other code reaches the
 * component through the static instance and steers it with putarKiri, chanceLevel7 and stopTarget.
 * For levels 8 to 15, flips and pauses are scheduled with Invoke by method name, and whileLop
 * keeps one call pending at a time: Update drops it to 0 after scheduling, and the invoked method
 * sets it back to 1. After stopTarget the spin slows by 1 per second and ends once speed drops
 * below zero.
 */
using UnityEngine;

public class TargetManager : MonoBehaviour {

	/// <summary>
	/// Degrees turned per frame, because Rotate gets speed unscaled and only changes to speed are
	/// multiplied by Time.deltaTime. At 60 frames per second, a speed of 2 turns 120 degrees per
	/// second.
	/// </summary>
	public float speed;
	/// <summary>
	/// Set in Awake, so it points to the instance whose Awake ran last.
	/// </summary>
	public static TargetManager instance;
	/// <summary>
	/// Set only by stopTarget and never cleared here; once it is set, every level branch switches
	/// to slowing down.
	/// </summary>
	bool stop = false;
	public int level;

	/// <summary>
	/// Direction for levels 5, 6 and 13: true turns by +speed and false by -speed. putarKiri
	/// toggles it.
	/// </summary>
	public bool kiri = true;
	/// <summary>
	/// True during a pause in levels 11 to 15. Their spinning branches require it to be false, so
	/// nothing rotates until khususLevel11, PutarKiri or PutarKanan clears it.
	/// </summary>
	bool stopSementara;

	/// <summary>
	/// Direction for levels 7 to 12, 14 and 15, switched by chanceLevel7, PutarKiri and PutarKanan.
	/// </summary>
	public bool muterKiri = true;
	/// <summary>
	/// Number of shots chanceLevel7 counts before it turns muterKiri from true to false.
	/// RightChance is the count for the opposite flip.
	/// </summary>
	public int LeftChance = 2;
	public int RightChance = 2;

	public int Shot = 0;
	/// <summary>
	/// In the oscillating levels, false means speed is rising toward maxSpeed and true means it is
	/// falling toward minSpeed.
	/// </summary>
	bool speedRotate = false;
	/// <summary>
	/// Number of Invoke calls Update may still schedule. It starts at 1, so the first frame
	/// schedules exactly one.
	/// </summary>
	int whileLop = 1;

	public float maxSpeed;
	public float minSpeed;

	/// <summary>
	/// When false, chanceLevel7 only logs a message and leaves Shot and the direction unchanged.
	/// </summary>
	public bool chanceActive = true;
	void Awake()
	{
		instance = this;


	}
	void Start () 
	{
		transform.Translate (0, 0, 0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Level 1 spins at a constant speed. Once stopped, speed drops by 1 each second, so a
		// speed of 3 coasts for about 3 seconds.
		if (level == 1) {
			if(stop == false){
				transform.Rotate (0,0,speed);

			}
			else if (stop == true && speed >= 0)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,speed);

			}

		} else if (level == 2){
			// Level 2 mirrors level 1, turning the other way.
			if (stop == false) {
				transform.Rotate(0, 0, -speed);
	
			} 
			else if (stop == true && speed >= 0)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,-speed);

			}
		} 

		else if (level == 3) {
			if (stop == false) {
				// Speed climbs 0.25 per second up to maxSpeed, then falls at the same rate down to
				// minSpeed, and repeats. With minSpeed 1 and maxSpeed 3, each half of the cycle
				// takes 8 seconds.
				if (speedRotate == false)
                {
					speed += 0.25f * Time.deltaTime;
					transform.Rotate (0,0,speed);

					if(speed >= maxSpeed)
					{
						speedRotate = true;
					}
				}
				// This is a separate if, not an else, so on the frame the flag turns true the
				// falling block also runs, and the object turns twice in that frame.
				if (speedRotate == true)
				{
					speed -= 0.25f * Time.deltaTime;
					transform.Rotate (0,0,speed);

					if(speed <= minSpeed)
					{
						speedRotate = false;
					}
				}
			}
			else if (stop == true && speed >= 0)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,speed);

			}
		} else if (level == 4){
			// Level 4 is level 3 turning the other way.
			if (stop == false) {
				if (speedRotate == false)
				{
					speed += 0.25f * Time.deltaTime;
					transform.Rotate (0,0,-speed);

					if(speed >= maxSpeed)
					{
						speedRotate = true;
					}
				}
				if (speedRotate == true)
				{
					speed -= 0.25f * Time.deltaTime;
					transform.Rotate (0,0,-speed);

					if(speed <= minSpeed)
					{
						speedRotate = false;
					}
				}

			}
			else if (stop == true && speed >= 0)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,-speed);

			}
		}

		else if (level == 5) {
			// The stop branches hang off the second if. When stop is true, both ifs fail, so
			// control reaches those branches.
			if (stop == false && kiri == true) {
				transform.Rotate (0,0,speed);
			}
			if (stop == false && kiri == false) {
				transform.Rotate (0,0,-speed);
			} 
			else if (stop == true && speed >= 0 && kiri == true)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,speed);

			}
			else if (stop == true && speed >= 0 && kiri == false)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,-speed);

			}
		} else if (level == 6){
			// Level 6 combines the kiri direction with the oscillation, at 0.35 per second.
			if (stop == false && kiri == true) {
				if (speedRotate == false)
				{
					speed += 0.35f * Time.deltaTime;
					transform.Rotate (0,0,speed);

					if(speed >= maxSpeed)
					{
						speedRotate = true;
					}
				}
				if (speedRotate == true)
				{
					speed -= 0.35f * Time.deltaTime;
					transform.Rotate (0,0,speed);

					if(speed <= minSpeed)
					{
						speedRotate = false;
					}
				}

			}
			if (stop == false && kiri == false) {
				if (speedRotate == false)
				{
					speed += 0.35f * Time.deltaTime;
					transform.Rotate (0,0,-speed);

					if(speed >= maxSpeed)
					{
						speedRotate = true;
					}
				}
				if (speedRotate == true)
				{
					speed -= 0.35f * Time.deltaTime;
					transform.Rotate (0,0,-speed);

					if(speed <= minSpeed)
					{
						speedRotate = false;
					}
				}

			}
			else if (stop == true && speed >= 0 && kiri == true)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,speed);

			}
			else if (stop == true && speed >= 0 && kiri == false)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,-speed);

			}
		}

		else if (level == 7) {
			// Level 7 spins at a constant speed in the direction set by muterKiri, which
			// chanceLevel7 switches.
			if (stop == false && muterKiri == true) {
				transform.Rotate (0,0,speed);
			}
			if (stop == false && muterKiri == false) {
				transform.Rotate (0,0,-speed);
			} 
			else if (stop == true && speed >= 0 && muterKiri == true)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,speed);

			}
			else if (stop == true && speed >= 0 && muterKiri == false)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,-speed);

			}
		}

		else if (level == 8) {
			if (stop == false && muterKiri == true) {
				transform.Rotate (0, 0, speed);
				// Runs once: whileLop becomes 0 here. PutarKanan fires 0.2 to 6 seconds later,
				// sets muterKiri to false and re-arms whileLop, so the branch below then schedules
				// the flip back.
				while (whileLop > 0) {
					Invoke ("PutarKanan", Random.Range (0.2f, 6));
					whileLop -= 1;
				}
			}
			if (stop == false && muterKiri == false) {
				transform.Rotate (0, 0, -speed);
				while (whileLop > 0) {
					Invoke ("PutarKiri",Random.Range (0.2f, 6));
					whileLop -= 1;
				}
			} 
			else if (stop == true && speed >= 0 && muterKiri == true)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,speed);

			}
			else if (stop == true && speed >= 0 && muterKiri == false)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,-speed);

			}
		}

		else if (level == 9) {
			if (stop == false && muterKiri == true) {
				while (whileLop > 0) {
					// Level 9 flips on fixed timers, 5 seconds turning by +speed and then 4
					// seconds turning by -speed, while speed oscillates as in level 6.
					Invoke ("PutarKanan", 5);
					whileLop -= 1;
					print ("Berapa Kali seh ini d print Kiri");
				}
				if (speedRotate == false)
				{
					speed += 0.35f * Time.deltaTime;
					transform.Rotate (0,0, speed);

					if(speed >= maxSpeed)
					{
						speedRotate = true;
					}
				}
				if (speedRotate == true)
				{
					speed -= 0.35f * Time.deltaTime;
					transform.Rotate (0,0, speed);

					if(speed <= minSpeed)
					{
						speedRotate = false;
					}
				}
			}
			if (stop == false && muterKiri == false) {
				while (whileLop > 0) {
					Invoke ("PutarKiri",4);
					whileLop -= 1;
					print ("Berapa Kali seh ini d print Kanan");
				}
				if (speedRotate == false)
				{
					speed += 0.35f * Time.deltaTime;
					transform.Rotate (0,0,-speed);

					if(speed >= maxSpeed)
					{
						speedRotate = true;
					}
				}
				if (speedRotate == true)
				{
					speed -= 0.35f * Time.deltaTime;
					transform.Rotate (0,0,-speed);

					if(speed <= minSpeed){
						speedRotate = false;
					}
				}
			} 
			else if (stop == true && speed >= 0 && muterKiri == true)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,speed);

			}
			else if (stop == true && speed >= 0 && muterKiri == false)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,-speed);

			}
		}

		else if (level == 10)  
		{
			// Level 10 uses level 9's oscillation without timed flips, so the direction changes
			// only through chanceLevel7 or an invoked flip.
			if (stop == false && muterKiri == true) 
			{
				if (speedRotate == false)
				{
					speed += 0.35f * Time.deltaTime;
					transform.Rotate (0,0, speed);

					if(speed >= maxSpeed)
					{
						speedRotate = true;
					}
				}
				if (speedRotate == true)
				{
					speed -= 0.35f * Time.deltaTime;
					transform.Rotate (0,0, speed);

					if(speed <= minSpeed)
					{
						speedRotate = false;
					}
				}
			}
			if (stop == false && muterKiri == false) {
				if (speedRotate == false)
				{
					speed += 0.35f * Time.deltaTime;
					transform.Rotate (0,0,-speed);

					if(speed >= maxSpeed)
					{
						speedRotate = true;
					}
				}
				if (speedRotate == true)
				{
					speed -= 0.35f * Time.deltaTime;
					transform.Rotate (0,0,-speed);

					if(speed <= minSpeed)
					{
						speedRotate = false;
					}
				}
			} 
			else if (stop == true && speed >= 0 && muterKiri == true)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,speed);

			}
			else if (stop == true && speed >= 0 && muterKiri == false)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,-speed);

			}
		}

		else if (level == 11) 
		{
			if (stop == false && muterKiri == true && stopSementara == false) 
			{
				// Schedules stopWhile once, 0.2 to 5 seconds ahead. stopWhile pauses the spin, and
				// khususLevel11 resumes it 0.3 seconds later and re-arms whileLop, so the next
				// frame schedules another pause.
				while (whileLop > 0)
                {
					Invoke ("stopWhile", Random.Range (0.2f, 5));
					whileLop -= 1;
				}
				transform.Rotate (0, 0, speed);

			}
			if (stop == false && muterKiri == false && stopSementara == false) 
			{
				while (whileLop > 0)
                {
					Invoke ("stopWhile", Random.Range (0.2f, 5));
					whileLop -= 1;
				}
				transform.Rotate (0, 0, -speed);

			} 
			else if (stop == true && speed >= 0 && muterKiri == true)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,speed);

			}
			else if (stop == true && speed >= 0 && muterKiri == false)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,-speed);

			}

		}else if (level == 12){
			// Level 12 adds the level 11 pauses to the oscillating speed.
			if (stop == false && muterKiri == true && stopSementara == false) 
			{
				while (whileLop > 0) 
				{
					Invoke ("stopWhile", Random.Range (0.2f, 5));
					whileLop -= 1;
				}
				if (speedRotate == false)
				{
					speed += 0.35f * Time.deltaTime;
					transform.Rotate (0,0,speed);

					if(speed >= maxSpeed)
					{
						speedRotate = true;
					}
				}
				if (speedRotate == true)
				{
					speed -= 0.35f * Time.deltaTime;
					transform.Rotate (0,0,speed);

					if(speed <= minSpeed)
					{
						speedRotate = false;
					}
				}

			}
			if (stop == false && muterKiri == false && stopSementara == false) 
			{
				while (whileLop > 0) 
				{
					Invoke ("stopWhile", Random.Range (0.2f, 5));
					whileLop -= 1;
				}
				if (speedRotate == false)
				{
					speed += 0.35f * Time.deltaTime;
					transform.Rotate (0,0,-speed);

					if(speed >= maxSpeed)
					{
						speedRotate = true;
					}
				}
				if (speedRotate == true)
				{
					speed -= 0.35f * Time.deltaTime;
					transform.Rotate (0,0,-speed);

					if(speed <= minSpeed)
					{
						speedRotate = false;
					}
				}


			} 
			else if (stop == true && speed >= 0 && muterKiri == true)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,speed);

			}
			else if (stop == true && speed >= 0 && muterKiri == false)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,-speed);

			}
		} else if (level == 13){
			// Level 13 takes its direction from kiri and pauses sooner, after 0.2 to 3 seconds.
			if (stop == false && kiri == true && stopSementara == false) {
				while (whileLop > 0) {
					Invoke ("stopWhile", Random.Range (0.2f, 3));
					whileLop -= 1;
				}
				if (speedRotate == false)
				{
					speed += 0.35f * Time.deltaTime;
					transform.Rotate (0,0,speed);

					if(speed >= maxSpeed)
					{
						speedRotate = true;
					}
				}
				if (speedRotate == true)
				{
					speed -= 0.35f * Time.deltaTime;
					transform.Rotate (0,0,speed);

					if(speed <= minSpeed)
					{
						speedRotate = false;
					}
				}

			}
			if (stop == false && kiri == false && stopSementara == false) {
				while (whileLop > 0) {
					Invoke ("stopWhile",Random.Range (0.2f, 3));
					whileLop -= 1;
				}
				if (speedRotate == false)
				{
					speed += 0.35f * Time.deltaTime;
					transform.Rotate (0,0,-speed);

					if(speed >= maxSpeed)
					{
						speedRotate = true;
					}
				}
				if (speedRotate == true)
				{
					speed -= 0.35f * Time.deltaTime;
					transform.Rotate (0,0,-speed);

					if(speed <= minSpeed)
					{
						speedRotate = false;
					}
				}

			} 
			else if (stop == true && speed >= 0 && kiri == true)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,speed);

			}
			else if (stop == true && speed >= 0 && kiri == false)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,-speed);

			}
		}

		else if (level == 14) 
		{
			// Level 14 behaves like level 11.
			if (stop == false && muterKiri == true && stopSementara == false) 
			{
				while (whileLop > 0) 
				{
					Invoke ("stopWhile", Random.Range (0.2f, 5));
					whileLop -= 1;
				}
				transform.Rotate (0, 0, speed);

			}
			if (stop == false && muterKiri == false && stopSementara == false) 
			{
				while (whileLop > 0) 
				{
					Invoke ("stopWhile", Random.Range (0.2f, 5));
					whileLop -= 1;
				}
				transform.Rotate (0, 0, -speed);

			} 
			else if (stop == true && speed >= 0 && muterKiri == true)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,speed);

			}
			else if (stop == true && speed >= 0 && muterKiri == false)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,-speed);

			}
		} 

		else if (level == 15) 
		{
			// Level 15 uses the same pauses, but stopWhile ends each one with a direction flip, so
			// every pause reverses the spin.
			if (stop == false && muterKiri == true && stopSementara == false) 
			{
				while (whileLop > 0) 
				{
					Invoke ("stopWhile", Random.Range (0.2f, 5));
					whileLop -= 1;
				}
				transform.Rotate (0, 0, speed);
			}

			if (stop == false && muterKiri == false && stopSementara == false) 
			{
				while (whileLop > 0) 
				{
					Invoke ("stopWhile", Random.Range (0.2f, 5));
					whileLop -= 1;
				}
				transform.Rotate (0, 0, -speed);
			} 
			else if (stop == true && speed >= 0 && muterKiri == true)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,speed);

			}

			else if (stop == true && speed >= 0 && muterKiri == false)
			{
				speed -= 1f * Time.deltaTime;
				transform.Rotate (0,0,-speed);

			}
		}



		else
		{
			// A level outside 1 to 15 rotates nothing and logs this message every frame.
			print ("Level Tak Terdeteksi");	
		}

	}
	/// <summary>
	/// Toggles kiri, which only levels 5, 6 and 13 read; muterKiri is untouched.
	/// </summary>
	public void putarKiri()
	{
		if (kiri == false) 
		{
			kiri = true;

		} else {
			kiri = false;
		}
	}

	/// <summary>
	/// Counts a shot and flips muterKiri once Shot reaches the limit for the current direction.
	/// With LeftChance 2 and muterKiri true, the second call sets muterKiri false and resets Shot
	/// to 0. Shot is reset before the second test, so a call that flips to true flips straight back
	/// only if LeftChance is 0 or less.
	/// </summary>
	public void chanceLevel7()
	{
		if (chanceActive == true) 
		{
			Shot += 1;
			if (Shot >= RightChance && muterKiri == false) 
			{
				Shot = 0;
				muterKiri = true;
			}

			if (Shot >= LeftChance && muterKiri == true) 
			{
				Shot = 0;
				muterKiri = false;
			}

		}
		else
		{
			print ("nothing");
		}
	}

	/// <summary>
	/// Sets muterKiri to true, ends any pause and re-arms whileLop. If muterKiri is already true,
	/// it does nothing and whileLop stays at 0.
	/// </summary>
	void PutarKiri()
	{
		if (muterKiri == false) {
			muterKiri = true;
				whileLop = 1;
				stopSementara = false;
		}
	}

	/// <summary>
	/// Mirror of PutarKiri, setting muterKiri to false.
	/// </summary>
	void PutarKanan()
	{
		if (muterKiri == true) {
			muterKiri = false;
				whileLop = 1;
				stopSementara = false;
		}
	}

	/// <summary>
	/// Ends a pause in levels 11 to 14 and re-arms whileLop, so Update schedules the next
	/// stopWhile.
	/// </summary>
	void khususLevel11()
	{
		whileLop = 1;

		stopSementara = false;
	}
	/// <summary>
	/// Starts a pause by setting stopSementara; rotating by zero leaves the orientation unchanged.
	/// It then schedules the end of the pause: khususLevel11 after 0.3 seconds for levels 11 to 14,
	/// or a direction flip after 0.2 seconds for level 15.
	/// </summary>
	void stopWhile()
	{
		stopSementara = true;
		transform.Rotate (0, 0, 0);
		if (level == 11 || level == 12 || level == 13 || level == 14) {

			Invoke ("khususLevel11", 0.3f);
		}

		if (level == 15) {
			if (muterKiri == false) {
				Invoke ("PutarKiri", 0.2f);
			} else {
				
				Invoke ("PutarKanan", 0.2f);

			}
		}
	}
	/// <summary>
	/// Cancels every pending Invoke on this component, so no scheduled flip or pause fires
	/// afterwards. The stop branches don't test stopSementara, so the target still coasts down if
	/// it is stopped mid-pause.
	/// </summary>
	public void stopTarget()
	{
		stop = true;
		CancelInvoke ();
	}

}
