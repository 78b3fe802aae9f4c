/*
 * Moves the jointed rigidbody parts of two cars, c1 and c2, on every physics step, using state
 * held in Globals, in the updates class and in this class's static fields. Start fills static
 * dictionaries that map each part's object name to its GameObject, Rigidbody and
 * ConfigurableJoint, so Start must run before FixedUpdate; a missing name makes the dictionary
 * indexer throw KeyNotFoundException. FixedUpdate acts only while Globals.started is 9, 30, 31 or
 * 32, and picks its work from Globals.started, Globals.adjusting and Globals.gametype. In state 32
 * it pushes c2's front cylinders by chance, and in state 30 it either waits for c1's wheels to
 * stop or steps both cars' suspension through the adjusting phases 0, 1, 1.5 and 2. After that it
 * handles the flipper and rear-joint requests and copies Globals suspension values into the
 * joints' target positions.
 */
using UnityEngine;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[System.Serializable]
public class fixedupdate : MonoBehaviour
{
    /// <summary>
    /// Set to 1 after the first roll that fires c2's front pumps. From then on the pumps fire on
    /// every step in state 32 without a new roll.
    /// </summary>
    [System.NonSerialized] public static int aihop;
    [System.NonSerialized] public static int randcheck;
    /// <summary>
    /// Instance flag, set to 1 when the airborne front-left cylinder target of c1 has been raised
    /// and cleared once the target has come back down to Globals.susfl. The right-hand field works
    /// the same way for the front-right cylinder.
    /// </summary>
    public int carneedsadjustmentleft;
    public int carneedsadjustmentright;
    [System.NonSerialized] public static int flhop;
    [System.NonSerialized] public static int frhop;
    [System.NonSerialized] public static int blhop;
    [System.NonSerialized] public static int brhop;
    /// <summary>
    /// Upward force put on a car's front bumper during adjusting phase 1. It starts at 500 in phase
    /// 0 and grows by 100 on each step that car's rear wheels are down but its back bumper is not,
    /// so three steps give 600, 700 and 800.
    /// </summary>
    [System.NonSerialized] public static int c1_speed;
    [System.NonSerialized] public static int c2_speed;
    /// <summary>
    /// Each is 1 once that car's height has been sampled in phase 1. The height comparison runs
    /// only when both are 1. Setting c2_check back to 0 makes c2 be sampled again.
    /// </summary>
    [System.NonSerialized] public static int c1_check;
    [System.NonSerialized] public static int c2_check;
    [System.NonSerialized] public static int c1_tempmaxheight;
    [System.NonSerialized] public static int c2_tempmaxheight;
    /// <summary>
    /// Heights copied from updates.c1_tempheight and updates.c2_tempheight at the moment each car
    /// is sampled.
    /// </summary>
    [System.NonSerialized] public static float c1_max;
    [System.NonSerialized] public static float c2_max;
    [System.NonSerialized] public static object c2_fbumperpos;
    [System.NonSerialized] public static object c1_fbumperpos;
    /// <summary>
    /// Front bumper position from the previous phase-1 step, used to tell whether the bumper has
    /// dropped since then.
    /// </summary>
    [System.NonSerialized] public static Vector3 c1_lastbumperpos;
    [System.NonSerialized] public static Vector3 c2_lastbumperpos;
    /// <summary>
    /// Extra force added to both of c2's front pump forces in state 32. It grows by 1 on each won
    /// roll and is set to 0 on any step where c1 is not ahead in both height and velocity. Phase 0
    /// sets it back to 50 when aiwins beats a random draw.
    /// </summary>
    [System.NonSerialized] public static float c2_boostamount = 50f;
    /// <summary>
    /// Set to 0 in phase 0 before the heights are compared. 1 means c2 measured more than compare
    /// below c1 and its rear suspension is being raised. 2 means c2 measured more than compare
    /// above c1, and 3 means the comparison has finished.
    /// </summary>
    [System.NonSerialized] public static object fixtype;
    [System.NonSerialized] public static object c1_hpressed;
    [System.NonSerialized] public static object c1_bpressed;
    [System.NonSerialized] public static object c2_hpressed;
    [System.NonSerialized] public static object c2_bpressed;
    [System.NonSerialized] public static object c1_carinair;
    [System.NonSerialized] public static object c2_carinair;
    [System.NonSerialized] public static int c1_autohop;
    [System.NonSerialized] public static int c2_autohop;
    [System.NonSerialized] public static int c2_hop;
    [System.NonSerialized] public static int c2_boost;
    [System.NonSerialized] public static int c2_cboost;
    [System.NonSerialized] public static int count;
    [System.NonSerialized] public static int count2;
    [System.NonSerialized] public static int count3;
	[System.NonSerialized] public static int adjustingheight;
	[System.NonSerialized] public static int adjustingfheight;
	/// <summary>
	/// Highest upward speed seen on each car's front-left cylinder while that car's front-left
	/// wheel touches the ground. State 32 compares the two values.
	/// </summary>
	[System.NonSerialized] public static float maxvelocity;
	[System.NonSerialized] public static float aimaxvelocity;
	[System.NonSerialized] public static float c2_flcarpower;
	[System.NonSerialized] public static float c2_frcarpower;
	/// <summary>
	/// Keyed by scene object name. Because they are static, all instances share them and the
	/// entries outlive this component.
	/// </summary>
	[System.NonSerialized] public static Dictionary<string, GameObject> gameobjects = new Dictionary<string, GameObject>();
	[System.NonSerialized] public static Dictionary<string, AudioSource> audioobjects = new Dictionary<string, AudioSource>();
	[System.NonSerialized] public static Dictionary<string, Transform> transforms = new Dictionary<string, Transform>();
	[System.NonSerialized] public static Dictionary<string, HingeJoint> hingejoints = new Dictionary<string, HingeJoint>();
	[System.NonSerialized] public static Dictionary<string, ConfigurableJoint> joints = new Dictionary<string, ConfigurableJoint>();
	[System.NonSerialized] public static Dictionary<string, Rigidbody> rigidbodies = new Dictionary<string, Rigidbody>();
	[System.NonSerialized] public static Dictionary<string, Component> scripts = new Dictionary<string, Component>();
	/// <summary>
	/// Chance in percent that a state-32 step adds one unit to c2's boost. Its value comes from the
	/// win and bet tiers, the gametype and the aicheat count.
	/// </summary>
	[System.NonSerialized] public static int random;
    public int compare;
    /// <summary>
    /// Request checked by the flipper block. That block sets it back to false after one look,
    /// whether or not the flip conditions held.
    /// </summary>
    [System.NonSerialized] public static object flipit;
    /// <summary>
    /// Rear-joint request that lasts one step: 1 moves the joint target down by 0.05, and any other
    /// nonzero value moves it up toward 0. It is cleared on each step it is read while the flipper
    /// upgrade is 1.
    /// </summary>
    [System.NonSerialized] public static int radicalsus;

    // The registries FixedUpdate reads: the cars' named parts with their rigidbodies and joints; no
    // wheel contact has been reported yet, so every body stands on the ground.
    public virtual void Start () {
        // GameObject.Find returns null when no object has that name, and the
        // GetComponentsInChildren call then throws. Entries are written with the indexer, so a
        // repeated part name or a second Start call overwrites an entry instead of throwing.
        foreach (string car in new string[] { "c1_pcar", "c2_pcar" }) {
            foreach (Transform part in GameObject.Find(car).GetComponentsInChildren<Transform>()) {
                gameobjects[part.name] = part.gameObject;
                // Each part that has a rigidbody starts with its Globals.onground entry set to 1.
                if (part.rigidbody != null) { rigidbodies[part.name] = part.rigidbody; Globals.onground[part.name] = 1; }
                // Only the joint that GetComponent returns is registered, one per part.
                if (part.GetComponent<ConfigurableJoint>() != null) joints[part.name] = part.GetComponent<ConfigurableJoint>();
            }
        }
    }

    /// <summary>
    /// The blocks run in a fixed order: state-32 pumping, peak-velocity tracking, the state-30
    /// wheel check or the adjusting phases, the flipper and rear-joint requests, rear suspension
    /// sync, and front cylinder handling.
    /// </summary>
    public virtual void FixedUpdate () {
        // Nothing below runs in any other state, so no joint targets change outside states 9 and
        // 30 to 32.
        if (Globals.started == 9 || (Globals.started >= 30 && Globals.started <= 32)) {
            if (Globals.started == 32 && Globals.gametype != 2) {
                // Both tests are negated, so this branch runs only while c1 is strictly ahead of
                // c2 in maximum height and in peak front velocity. A tie in either one sends the
                // step to the else branch, which sets the boost to 0.
                if (!(Globals.c2_maxheightc >= Globals.c1_maxheightc) && !(aimaxvelocity >= maxvelocity)) { 
                    // int.Parse throws if the cash or bet text is not a whole number. The roll
                    // only happens when cash plus bet comes to at least 1500.
                    if(int.Parse(Globals.logindata["cash"].ToString()) + int.Parse(Globals.betamount.ToString()) >= 1500) {
                        // Once c1's height has passed the height recorded at the last won roll by
                        // more than 10000, the aicheat count is reset, which takes away its
                        // penalty on the chance.
                        if(Globals.c1_maxheightc > Globals.aicheatscore + 10000) {
                            Globals.aicheat = 0;
                            Globals.aicheatscore = 0;
                        }
                        // The first tier that matches sets the chance. For example, 3 wins with a
                        // 500 bet fails the first two tests, passes wins > 2 and gives 20.
                        if(Globals.wins > 5 || int.Parse(Globals.betamount.ToString()) > 4000) {
                            random = 75;
                        } else if(Globals.wins > 4 || int.Parse(Globals.betamount.ToString()) > 3000) {
                            random = 40;
                        } else if(Globals.wins > 3 || int.Parse(Globals.betamount.ToString()) > 2000) {
                            random = 30;
                        } else if(Globals.wins > 2 || int.Parse(Globals.betamount.ToString()) > 1000) {
                            random = 20;
                        } else if(Globals.wins > 1) {
                            random = 10;
                        } else {
                            random = 5;
                        }
                        // Game type 1 adds 25, so the example above becomes 45.
                        if(Globals.gametype == 1) random += 25;
                                                        
                        // Each earlier won roll, up to three, takes 10 points off the chance. The
                        // lowest start is 5, and 5 minus 30 gives -25, which is raised back to 5.
                        if(Globals.aicheat == 1) random -= 10;
                        if(Globals.aicheat == 2) random -= 20;
                        if(Globals.aicheat == 3) random -= 30;
                        if(random < 0) random = 5;
                        // Random.Range with ints excludes the upper bound and returns 0 to 99, so
                        // the roll wins with exactly random percent chance. With the example at
                        // aicheat 1, that is 35 percent per step.
                        if(Random.Range(0, 100) < random) {
                            // Each win adds one unit to c2's boost and raises aicheat by one. The
                            // current c1 height is recorded as the point the reset test above
                            // measures from.
                            c2_boostamount = c2_boostamount + 1;
                            Globals.aicheat++;
                            Globals.aicheatscore = Globals.c1_maxheightc;
                        }
                    }
                } else {
                    c2_boostamount = 0;
                }
                // Both front pump forces are the Globals pump power plus the same boost.
                c2_flcarpower = Globals.active_flpower + c2_boostamount;
                c2_frcarpower = Globals.active_frpower + c2_boostamount;
                // Compares a draw from 0 to 99 with a draw from 70 to 94, so the pumps fire on
                // most steps until aihop latches them on.
                if ((aihop == 1 || Random.Range(0, 100) <= Random.Range(70, 95))) {
                    // Force goes only to a cylinder whose wheel is on the ground. Pump mode 1 uses
                    // the left power and mode 2 the right power; any other mode pushes nothing.
                    if (Globals.onground["c2_flwheel"] == 1)
                    if (Globals.flpump == 1) rigidbodies["c2_flcylinder"].AddForce(Vector3.up * c2_flcarpower); else if (Globals.flpump == 2) rigidbodies["c2_flcylinder"].AddForce(Vector3.up * c2_frcarpower);
                    if (Globals.onground["c2_frwheel"] == 1)
                    if (Globals.frpump == 1) rigidbodies["c2_frcylinder"].AddForce(Vector3.up * c2_flcarpower); else if (Globals.frpump == 2) rigidbodies["c2_frcylinder"].AddForce(Vector3.up * c2_frcarpower);
                    aihop = 1;
                }
            }
            // The peaks only ever rise here. A faster upward speed is recorded only while that
            // car's front-left wheel is grounded.
            if (rigidbodies["c1_flcylinder"].velocity.y > maxvelocity) {
                if (Globals.onground["c1_flwheel"] == 1) maxvelocity = rigidbodies["c1_flcylinder"].velocity.y;
            }
            if (rigidbodies["c2_flcylinder"].velocity.y > aimaxvelocity) {
                if (Globals.onground["c2_flwheel"] == 1) aimaxvelocity = rigidbodies["c2_flcylinder"].velocity.y;
            }
            // While carvelocitycheck is 0 in state 30, this wheel check replaces all of the
            // adjusting phases below.
            if (Globals.started == 30 && Globals.carvelocitycheck == 0) {
			// Any component of any c1 wheel's angular velocity above 0.4, or below -0.4 in the
			// next test, counts as moving. Movement stops driving and turning and clears the timer
			// and countdown.
			if (rigidbodies["c1_flwheel"].angularVelocity.x > 0.4f || rigidbodies["c1_flwheel"].angularVelocity.y > 0.4f || rigidbodies["c1_flwheel"].angularVelocity.z > 0.4f || 
			    rigidbodies["c1_frwheel"].angularVelocity.x > 0.4f || rigidbodies["c1_frwheel"].angularVelocity.y > 0.4f || rigidbodies["c1_frwheel"].angularVelocity.z > 0.4f || 
			    rigidbodies["c1_blwheel"].angularVelocity.x > 0.4f || rigidbodies["c1_blwheel"].angularVelocity.y > 0.4f || rigidbodies["c1_blwheel"].angularVelocity.z > 0.4f || 
			    rigidbodies["c1_brwheel"].angularVelocity.x > 0.4f || rigidbodies["c1_brwheel"].angularVelocity.y > 0.4f || rigidbodies["c1_brwheel"].angularVelocity.z > 0.4f) {
				updates.drive = 0;
				updates.driving = 1;
				updates.turn = 0;
				Globals.timer10 = 0;
				Globals.countdown10 = 0;
			}
			else if (rigidbodies["c1_flwheel"].angularVelocity.x < -0.4f || rigidbodies["c1_flwheel"].angularVelocity.y < -0.4f || rigidbodies["c1_flwheel"].angularVelocity.z < -0.4f || 
			    rigidbodies["c1_frwheel"].angularVelocity.x < -0.4f || rigidbodies["c1_frwheel"].angularVelocity.y < -0.4f || rigidbodies["c1_frwheel"].angularVelocity.z < -0.4f || 
			    rigidbodies["c1_blwheel"].angularVelocity.x < -0.4f || rigidbodies["c1_blwheel"].angularVelocity.y < -0.4f || rigidbodies["c1_blwheel"].angularVelocity.z < -0.4f || 
			    rigidbodies["c1_brwheel"].angularVelocity.x < -0.4f || rigidbodies["c1_brwheel"].angularVelocity.y < -0.4f || rigidbodies["c1_brwheel"].angularVelocity.z < -0.4f) {
				updates.drive = 0;
				updates.driving = 1;
				updates.turn = 0;
				Globals.timer10 = 0;
				Globals.countdown10 = 0;
			} else if (Globals.countdown10 == 0) {
				Globals.timer10 = 1;
				Globals.countdown10 = 1;
			}
			}
			else {
			// In game type 2, both cars' rear targets come down by 0.01 per step together. They
			// stop at 0.7, or go on to 0.38 for car class "1", and challenge mode skips the
			// lowering.
			if (Globals.started == 30 && Globals.gametype == 2) {
		    if(Globals.susl > 0.7f && !RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1"))
			{
				Globals.susl = Globals.susl-0.01f;
				Globals.aisusl = Globals.aisusl-0.01f;
			} 
			else if(RuntimeServices.EqualityOperator(Globals.loaddata["c1_carclass"], "1") && !RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1") && Globals.susl > 0.38f) {
				Globals.susl = Globals.susl-0.01f;
				Globals.aisusl = Globals.aisusl-0.01f;
			}
			if(Globals.susr > 0.7f && !RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1"))
			{
				Globals.susr = Globals.susr-0.01f;
				Globals.aisusr = Globals.aisusr-0.01f;
			}
			else if(RuntimeServices.EqualityOperator(Globals.loaddata["c1_carclass"], "1") && !RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1") && Globals.susr > 0.38f) {
				Globals.susr = Globals.susr-0.01f;
				Globals.aisusr = Globals.aisusr-0.01f;
			}
			}
			// Game type 1 with adjusting at 2 lowers the rear the same way. The gametype > 0 test
			// further down puts adjusting back to 2 on any step where it is not 2.
			if (Globals.started == 30 && RuntimeServices.EqualityOperator(Globals.adjusting, 2) && Globals.gametype == 1) {
		    print ("Start Adjusting");
		    if(Globals.susl > 0.7f && !RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1"))
			{
				Globals.susl = Globals.susl-0.01f;
				Globals.aisusl = Globals.aisusl-0.01f;
			} 
			else if(RuntimeServices.EqualityOperator(Globals.loaddata["c1_carclass"], "1") && !RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1") && Globals.susl > 0.38f) {
				Globals.susl = Globals.susl-0.01f;
				Globals.aisusl = Globals.aisusl-0.01f;
			}
			if(Globals.susr > 0.7f && !RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1"))
			{
				Globals.susr = Globals.susr-0.01f;
				Globals.aisusr = Globals.aisusr-0.01f;
			}
			else if(RuntimeServices.EqualityOperator(Globals.loaddata["c1_carclass"], "1") && !RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1") && Globals.susr > 0.38f) {
				Globals.susr = Globals.susr-0.01f;
				Globals.aisusr = Globals.aisusr-0.01f;
			}
				// The step moves to phase 1 once both sides are below 0.701. Car class "1" must
				// also get both sides below 0.38, and challenge mode goes straight to phase 2.
				if(Globals.susl < 0.701f && Globals.susr < 0.701f && !RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1")) {
					if(RuntimeServices.EqualityOperator(Globals.loaddata["c1_carclass"], "1") && !RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1")) {
					if(Globals.susl < 0.38f && Globals.susr < 0.38f) {
						Globals.adjusting = 1;
					}
				} else {
						Globals.adjusting = 1;
					}
				} 
				else if(RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1")) {
					Globals.adjusting = 2;
				}
		}
	// Phase 0, used only for game types below 1, lowers the rear like the blocks above. It also
	// sets adjustingheight to 5, which turns on the rear suspension sync further down.
	if (Globals.started == 30 && RuntimeServices.EqualityOperator(Globals.adjusting, 0) && Globals.gametype < 1) {
		adjustingheight = 5;
		    if(Globals.susl > 0.7f && !RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1"))
			{
				Globals.susl = Globals.susl-0.01f;
				Globals.aisusl = Globals.aisusl-0.01f;
			} 
			else if(RuntimeServices.EqualityOperator(Globals.loaddata["c1_carclass"], "1") && !RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1") && Globals.susl > 0.38f) {
				Globals.susl = Globals.susl-0.01f;
				Globals.aisusl = Globals.aisusl-0.01f;
			}
			if(Globals.susr > 0.7f && !RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1"))
			{
				Globals.susr = Globals.susr-0.01f;
				Globals.aisusr = Globals.aisusr-0.01f;
			}
			else if(RuntimeServices.EqualityOperator(Globals.loaddata["c1_carclass"], "1") && !RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1") && Globals.susr > 0.38f) {
				Globals.susr = Globals.susr-0.01f;
				Globals.aisusr = Globals.aisusr-0.01f;
			}
				if(Globals.susl < 0.701f && Globals.susr < 0.701f && !RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1")) {
					if(RuntimeServices.EqualityOperator(Globals.loaddata["c1_carclass"], "1") && !RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1")) {
					if(Globals.susl < 0.38f && Globals.susr < 0.38f) {
						Globals.adjusting = 1;
					}
				} else {
						Globals.adjusting = 1;
					}
				} 
				else if(RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1")) {
					Globals.adjusting = 2;
				}
		    // Random.Range(1, 5) returns 1 to 4, so 5 or more AI wins always restore the 50 boost,
		    // and fewer wins do so by chance.
		    if(Globals.aiwins > Random.Range(1, 5) || Globals.aiwins > 5) {
		        c2_boostamount = 50f;
		    }
		    // These resets repeat on every phase-0 step, so phase 1 starts from the values written
		    // on the last step of phase 0.
		    c1_check = 0;
		    c2_check = 0;
		    c1_max = 0;
		    c2_max = 0;
			Globals.c1_tempmaxheightc = 101;
		    Globals.c1_tempmaxheightd = "000101";
		    fixtype = 0;
		    c1_speed = 500;
		    c2_speed = 500;
		    c1_lastbumperpos = rigidbodies["c1_fbumper"].position;
		    c2_lastbumperpos = rigidbodies["c2_fbumper"].position;
		    }
		    // Phase 1.5 waits for the front ends to settle and can only end by setting adjusting
		    // to 2.
		    if (Globals.started == 30 && RuntimeServices.EqualityOperator(Globals.adjusting, 1.5f) && Globals.gametype < 1) {
			// Values that went below zero in the earlier phases are clamped to 0 here.
			if(Globals.susl < 0) Globals.susl = 0;
			if(Globals.susr < 0) Globals.susr = 0;
			if(Globals.aisusl < 0) Globals.aisusl = 0;
			if(Globals.aisusr < 0) Globals.aisusr = 0;
			adjustingheight = 6;
		        // While any front wheel of either car is off the ground, both front bumpers are
		        // pushed down by 250.
		        if (Globals.onground["c2_flwheel"] == 1 && Globals.onground["c2_frwheel"] == 1 && Globals.onground["c1_flwheel"] == 1 && Globals.onground["c1_frwheel"] == 1) {
		            var c2_frontdistance = Vector3.Distance(gameobjects["c2_frontl"].transform.position, gameobjects["c2_frame"].transform.position);
		            // The step ends in phase 2 once c2's front-to-frame distance is between 1.49
		            // and 1.5195 and both front-left cylinders are moving less than 0.01
		            // vertically.
		            if (c2_frontdistance > 1.49f && c2_frontdistance < 1.5195f) {
		                var c2_flveloc = rigidbodies["c2_flcylinder"].velocity.y;
		                var c1_flveloc = rigidbodies["c1_flcylinder"].velocity.y;
		                if (c2_flveloc < 0.01f && c2_flveloc > -0.01f && c1_flveloc < 0.01f && c1_flveloc > -0.01f) {
		                    Globals.adjusting = 2;
		                }
		            }
		        } else {
				    rigidbodies["c2_fbumper"].AddForce(0, -250, 0);
			        rigidbodies["c1_fbumper"].AddForce(0, -250, 0);
		        }
		    }
		    // Phase 1 sets adjustingheight to 7 and works only while all four rear wheels of both
		    // cars are grounded.
		    if (Globals.started == 30 && RuntimeServices.EqualityOperator(Globals.adjusting, 1) && Globals.gametype < 1) {
				adjustingheight = 7;
		        if (Globals.onground["c2_blwheel"] == 1 && Globals.onground["c2_brwheel"] == 1 && Globals.onground["c1_blwheel"] == 1 && Globals.onground["c1_brwheel"] == 1) {
	                // The checks run in order, and each one tests the value the one before may
	                // have written. With susl and aisusl both at 0.3, aisusl becomes 0.27, then
	                // 0.25, then 0.2, which equals susl minus 0.1.
	                if (RuntimeServices.EqualityOperator(fixtype, 0)) {
	                    if(Globals.aisusl > .05f) Globals.aisusl = Globals.susl-0.03f;
	                    if(Globals.aisusr > .05f) Globals.aisusr = Globals.susr-0.03f;
	                    if(Globals.aisusl > .1f) Globals.aisusl = Globals.susl-0.05f;
	                    if(Globals.aisusr > .1f) Globals.aisusr = Globals.susr-0.05f;
	                    if(Globals.aisusl > .2f) Globals.aisusl = Globals.susl-0.1f;
	                    if(Globals.aisusr > .2f) Globals.aisusr = Globals.susr-0.1f;
	                    if (Globals.aisusl < .05f && Globals.aisusr < .05f) Globals.adjusting = 2;
	                }
		            // With its back bumper down, c1 is sampled: its height is stored and the
		            // bumper's vertical velocity is zeroed.
		            if (Globals.onground["c1_bbumper"] == 1 && Globals.onground["c1_blwheel"] == 1 && Globals.onground["c1_brwheel"] == 1 && c1_check == 0) {
		                c1_max = updates.c1_tempheight;
		                c1_check = 1;
		                rigidbodies["c1_fbumper"].velocity = new Vector3(rigidbodies["c1_fbumper"].velocity.x, 0, rigidbodies["c1_fbumper"].velocity.z);
		            } else if(Globals.onground["c1_blwheel"] == 1 && Globals.onground["c1_brwheel"] == 1 && c1_check == 0) {
		                if(c1_lastbumperpos.y > rigidbodies["c1_fbumper"].position.y) {
					        c1_speed = c1_speed + 100;
                            rigidbodies["c1_fbumper"].AddForce(0, c1_speed, 0);
		               	} else if(rigidbodies["c1_fbumper"].velocity.y < 0.5f) {
					        c1_speed = c1_speed + 100;
                            rigidbodies["c1_fbumper"].AddForce(0, c1_speed, 0);
		                } else {
					        c1_speed = c1_speed + 100;
		                }
		                c1_lastbumperpos = rigidbodies["c1_fbumper"].position;
		            }
		            // Same sampling and growing push for c2.
		            if (Globals.onground["c2_bbumper"] == 1 && Globals.onground["c2_blwheel"] == 1 && Globals.onground["c2_brwheel"] == 1 && c2_check == 0) {
		                c2_max = updates.c2_tempheight;
		                c2_check = 1;
		                rigidbodies["c2_fbumper"].velocity = new Vector3(rigidbodies["c2_fbumper"].velocity.x, 0, rigidbodies["c2_fbumper"].velocity.z);
		            } else if(Globals.onground["c2_blwheel"] == 1 && Globals.onground["c2_brwheel"] == 1 && c2_check == 0) {
						if(c2_lastbumperpos.y > rigidbodies["c2_fbumper"].position.y) {
							c2_speed = c2_speed + 100;
							rigidbodies["c2_fbumper"].AddForce(0, c2_speed, 0);
		               	} else if(rigidbodies["c2_fbumper"].velocity.y < 0.5f) {
							c2_speed = c2_speed + 100;
		                	rigidbodies["c2_fbumper"].AddForce(0, c2_speed, 0);
		                } else {
							c2_speed = c2_speed + 100;
		                }
		                c2_lastbumperpos = rigidbodies["c2_fbumper"].position;
					}
					if (c1_check == 1 && c2_check == 1) {
		                // compare comes out as 500 whichever branch runs.
		                if(c1_max.ToString().Length == 6) compare = 500; else compare = 500;
		                // For example, c1_max 2000 and c2_max 1400 give 1400 < 1500, so fixtype
		                // becomes 1.
		                if (c2_max < c1_max - compare && RuntimeServices.EqualityOperator(fixtype, 0)) fixtype = 1;
		                if (c2_max > c1_max + compare && RuntimeServices.EqualityOperator(fixtype, 0) && Globals.onground["c2_flwheel"] == 1) {
				            fixtype = 2;
				            print("fixtype is now 2");
				        }
		                // While c2 stays more than 500 below c1, its rear targets rise by 0.005
		                // and c2 is sampled again.
		                if (c2_max < c1_max - compare && RuntimeServices.EqualityOperator(fixtype, 1)) {
					        Globals.aisusl = Globals.aisusl + 0.005f;
					        Globals.aisusr = Globals.aisusr + 0.005f;
					        c2_check = 0;
				        } else if (RuntimeServices.EqualityOperator(fixtype, 1)) {
				            Globals.adjusting = 1.5f;
		                        c2_hpressed = 2;
			                    c2_autohop = 0;
		                        c1_hpressed = 2;
		                        c1_autohop = 0;
				            fixtype = 3;
				            c1_check = 1;
				            c2_check = 1;
				            // With carvelocitycheck at 0, later state-30 steps go to the
				            // wheel-motion check at the top of this branch.
				            Globals.carvelocitycheck = 0;
				        }
				    }
		        }
		    }

		    // Game types above 0 end every step in phase 2.
		    if (Globals.gametype > 0 && !RuntimeServices.EqualityOperator(Globals.adjusting, 2)) {
		        Globals.adjusting = 2;
		    }
		    if (Globals.gametype == 3 && !RuntimeServices.EqualityOperator(Globals.adjusting, 2)) {
				Globals.adjusting = 2;
		    } 
			}
            // In state 32, c1's hop input is held at 2 and its auto-hop at 0 on every step.
            if (Globals.started == 32) {
                c1_hpressed = 2;
                c1_autohop = 0;
            }
		// flipper				
			if (RuntimeServices.EqualityOperator(Globals.upgrades["c1_flipper"], 1) && RuntimeServices.EqualityOperator(flipit, true)) {
				// The flip needs both rear targets at 0.891 or more, c1's rear wheels and back
				// bumper on the ground, and both front wheels in the air.
				if (Globals.susr >= 0.891f && Globals.susl >= 0.891f && Globals.onground["c1_blwheel"] == 1 && Globals.onground["c1_brwheel"] == 1 && Globals.onground["c1_flwheel"] == 0 && Globals.onground["c1_frwheel"] == 0 && Globals.onground["c1_bbumper"] == 1) {
					Globals.flipping = 1;
					// Setting flipping and pushback to 1 keeps the rear-sync block below away from
					// the joints destroyed here.
					Destroy(joints["c1_bljoint1"]);
					Destroy(joints["c1_brjoint1"]);
					// JointDrive is a struct, so each setting is changed on a copy and written
					// back. Setting a field on the property directly would not reach the joint.
					var newadjustment = joints["c1_bjoint"].angularXDrive;
					newadjustment.mode = JointDriveMode.Position;
					joints["c1_bjoint"].angularXDrive = newadjustment;
					var newadjustment2 = joints["c1_bjoint"].angularXDrive;
					newadjustment2.positionSpring = Mathf.Infinity;
					joints["c1_bjoint"].angularXDrive = newadjustment2;
					var newadjustment3 = joints["c1_bjoint"].angularXDrive;
					newadjustment3.positionDamper = Mathf.Infinity;
					joints["c1_bjoint"].angularXDrive = newadjustment3;
					var newadjustment4 = joints["c1_bjoint"].angularXDrive;
					newadjustment4.maximumForce = Mathf.Infinity;
					joints["c1_bjoint"].angularXDrive = newadjustment4;
					// targetPosition and targetRotation are structs too, so the same
					// copy-and-assign pattern moves the target down by 0.01 and turns it by 0.002.
					var newadjustment5 = joints["c1_bjoint"].targetPosition.y - 0.01f;	
					var newadjustment6 = joints["c1_bjoint"].targetPosition;
					newadjustment6.y = newadjustment5;
					joints["c1_bjoint"].targetPosition = newadjustment6;
					var newadjustment7 = joints["c1_bjoint"].targetRotation.x - 0.002f;
					var newadjustment8 = joints["c1_bjoint"].targetRotation;
					newadjustment8.x = newadjustment7;
					joints["c1_bjoint"].targetRotation = newadjustment8;
				}
				flipit = false;
			}
			// A rear-joint request is acted on only while all four of c1's wheels are on the
			// ground.
			if (RuntimeServices.EqualityOperator(Globals.upgrades["c1_flipper"], 1) && radicalsus != 0) {
				if (Globals.onground["c1_blwheel"] == 1 && Globals.onground["c1_brwheel"] == 1 && Globals.onground["c1_flwheel"] == 1 && Globals.onground["c1_frwheel"] == 1) {
					// On the first such request the rear joints are replaced once. After that,
					// pushback at 1 skips this rebuild.
					if (Globals.pushback != 1) {
                	Destroy(joints["c1_bljoint1"]);
                	Destroy(joints["c1_brjoint1"]);
						// The new joint on c1_back moves only along y, held by an infinitely stiff
						// position drive. It can rotate about x and y but not z.
						var jointb = gameobjects["c1_back"].AddComponent("ConfigurableJoint") as ConfigurableJoint;
						jointb.configuredInWorldSpace = false;
						jointb.xMotion = ConfigurableJointMotion.Locked;
						jointb.yMotion = ConfigurableJointMotion.Free;
						jointb.zMotion = ConfigurableJointMotion.Locked;
						var newadjustmentf1 = jointb.yDrive;
						newadjustmentf1.mode = JointDriveMode.Position;
						jointb.yDrive = newadjustmentf1;
						var newadjustmentf2 = jointb.yDrive;
						newadjustmentf2.positionSpring = Mathf.Infinity;
						jointb.yDrive = newadjustmentf2;
						var newadjustmentf3 = jointb.yDrive;
						newadjustmentf3.maximumForce = Mathf.Infinity;
						jointb.yDrive = newadjustmentf3;
						jointb.angularXMotion = ConfigurableJointMotion.Free;
						jointb.angularYMotion = ConfigurableJointMotion.Free;
						jointb.angularZMotion = ConfigurableJointMotion.Locked;
						jointb.connectedBody = gameobjects["c1_frame"].rigidbody;
						jointb.axis = new Vector3(1, 0, 0);
		            	jointb.anchor = new Vector3(0, -0.03101531f, 0);
						// The old joint is destroyed and the dictionary entry is pointed at the
						// new one, so later lookups of c1_bjoint reach the new joint.
						Destroy(joints["c1_bjoint"]);
						joints["c1_bjoint"] = jointb;
						Globals.pushback = 1;
						var newadjustmentb1 = joints["c1_bjoint"].angularXDrive;
						newadjustmentb1.mode = JointDriveMode.Position;
						joints["c1_bjoint"].angularXDrive = newadjustmentb1;
						var newadjustmentb2 = joints["c1_bjoint"].angularXDrive;
						newadjustmentb2.positionSpring = Mathf.Infinity;
						joints["c1_bjoint"].angularXDrive = newadjustmentb2;
						var newadjustmentb3 = joints["c1_bjoint"].angularXDrive;
						newadjustmentb3.positionDamper = Mathf.Infinity;
						joints["c1_bjoint"].angularXDrive = newadjustmentb3;
						var newadjustmentb4 = joints["c1_bjoint"].angularXDrive;
						newadjustmentb4.maximumForce = Mathf.Infinity;
						joints["c1_bjoint"].angularXDrive = newadjustmentb4;
						joints["c1_bjoint"].angularYMotion = ConfigurableJointMotion.Locked;
					}
					// Example with radicalsus at 1: a target of -0.62 becomes -0.67 and is clamped
					// to -0.65. The clamp below keeps it from going lower on later requests.
					if (joints["c1_bjoint"].targetPosition.y >= -0.65f) {
					if (radicalsus == 1) {
						//move to down
						var newadjustment5 = joints["c1_bjoint"].targetPosition.y - 0.05f;	
						var newadjustment6 = joints["c1_bjoint"].targetPosition;
						newadjustment6.y = newadjustment5;
						joints["c1_bjoint"].targetPosition = newadjustment6;
					} else if (joints["c1_bjoint"].targetPosition.y < 0) {
						//move to up until zero
						var newadjustment5a = joints["c1_bjoint"].targetPosition.y + 0.05f;	
						var newadjustment6a = joints["c1_bjoint"].targetPosition;
						newadjustment6a.y = newadjustment5a;
						joints["c1_bjoint"].targetPosition = newadjustment6a;
					} else if (joints["c1_bjoint"].targetPosition.y >= 0) {
						var newadjustment5a = 0;	
						var newadjustment6a = joints["c1_bjoint"].targetPosition;
						newadjustment6a.y = newadjustment5a;
						joints["c1_bjoint"].targetPosition = newadjustment6a;
					}
					if (joints["c1_bjoint"].targetPosition.y < -0.65f) {
						var newadjustment5a = -0.65f;
						var newadjustment6a = joints["c1_bjoint"].targetPosition;
						newadjustment6a.y = newadjustment5a;
						joints["c1_bjoint"].targetPosition = newadjustment6a;
					}
					}
				}
				// The request is cleared even when the wheels were not grounded, so it has to be
				// raised again on each step that should move the joint.
				radicalsus = 0;
			}
		    // Rear sync runs only once a phase has set adjustingheight, and only while the rear
		    // joints have not been destroyed or replaced.
		    if (Globals.pushback != 1 && !RuntimeServices.EqualityOperator(Globals.flipping, 1) && adjustingheight != 0) {
		        // The Globals rear values go into the joints' z targets, for c1 and for c2 from
		        // the ai values, and are written only when they differ.
		        if (joints["c1_bljoint1"].targetPosition.z != Globals.susl) {
					var newposition3 = Globals.susl;
					var newadjusting3 = joints["c1_bljoint1"].targetPosition;
					newadjusting3.z = newposition3;
					joints["c1_bljoint1"].targetPosition = newadjusting3;
				}
		        if (joints["c1_brjoint1"].targetPosition.z != Globals.susr) { 
					var newposition4 = Globals.susr;	
					var newadjusting4 = joints["c1_brjoint1"].targetPosition;
					newadjusting4.z = newposition4;
					joints["c1_brjoint1"].targetPosition = newadjusting4;					
				}
		        if (joints["c2_bljoint1"].targetPosition.z != Globals.aisusl) {
					var newposition5 = Globals.aisusl;
					var newadjusting5 = joints["c2_bljoint1"].targetPosition;
					newadjusting5.z = newposition5;
					joints["c2_bljoint1"].targetPosition = newadjusting5;
				}
		        if (joints["c2_brjoint1"].targetPosition.z != Globals.aisusr) { 
					var newposition6 = Globals.aisusr;	
					var newadjusting6 = joints["c2_brjoint1"].targetPosition;
					newadjusting6.z = newposition6;
					joints["c2_brjoint1"].targetPosition = newadjusting6;					
				}
				if (!RuntimeServices.EqualityOperator(Globals.flipping, 1)) {
		        	// Only c1's two rear targets are compared, but the result locks or frees
		        	// y-rotation on both cars' rear joints.
		        	if (joints["c1_bljoint1"].targetPosition.z == joints["c1_brjoint1"].targetPosition.z) {
                	    	joints["c1_bjoint"].angularYMotion = ConfigurableJointMotion.Locked;
		        	    	joints["c2_bjoint"].angularYMotion = ConfigurableJointMotion.Locked;
		        	} 
		        	else {
                	    	joints["c1_bjoint"].angularYMotion = ConfigurableJointMotion.Free;
		        	    	joints["c2_bjoint"].angularYMotion = ConfigurableJointMotion.Free;
		        	}
				}
		    }
            // flip flopper
		    if (Globals.onground["c1_flwheel"] != 1 && Globals.c1_heightlm > 0.02f) {
				// While c1's front-left wheel is airborne and heightlm is above 0.02, the target
				// rises by 0.04 per step up to 0.19. For example, 0.17 becomes 0.19, not 0.21.
				if (joints["c1_flcylinder"].targetPosition.z < 0.19f) {
					if (joints["c1_flcylinder"].targetPosition.z + 0.04f > 0.19f) {
					var newposition7 = 0.19f;	
					var newadjusting7 = joints["c1_flcylinder"].targetPosition;
					newadjusting7.z = newposition7;
					joints["c1_flcylinder"].targetPosition = newadjusting7;
				    }
				    else {
					var newposition7 = joints["c1_flcylinder"].targetPosition.z + 0.04f;	
					var newadjusting7 = joints["c1_flcylinder"].targetPosition;
					newadjusting7.z = newposition7;
					joints["c1_flcylinder"].targetPosition = newadjusting7;
				    }
					carneedsadjustmentleft = 1;
				}
		    } else if (carneedsadjustmentleft == 1) {
				// Once the wheel is back down, the target falls by 0.04 per step and is snapped to
				// susfl in the same step it passes below it. With susfl at 0.1, a target of 0.19
				// goes to 0.15, then 0.11, then 0.1.
				if (joints["c1_flcylinder"].targetPosition.z > Globals.susfl) {
					var newposition7 = joints["c1_flcylinder"].targetPosition.z - 0.04f;	
					var newadjusting7 = joints["c1_flcylinder"].targetPosition;
					newadjusting7.z = newposition7;
					joints["c1_flcylinder"].targetPosition = newadjusting7;
				}
				if (joints["c1_flcylinder"].targetPosition.z < Globals.susfl) {
					var newposition7 = Globals.susfl;	
					var newadjusting7 = joints["c1_flcylinder"].targetPosition;
					newadjusting7.z = newposition7;
					joints["c1_flcylinder"].targetPosition = newadjusting7;
					carneedsadjustmentleft = 0;
				}
			}
		    // Same raising and lowering for the front-right cylinder, against heightrm and susfr.
		    if (Globals.onground["c1_frwheel"] != 1 && Globals.c1_heightrm > 0.02f) {
				if (joints["c1_frcylinder"].targetPosition.z < 0.19f) {
					if (joints["c1_frcylinder"].targetPosition.z + 0.04f > 0.19f) {
					var newposition7 = 0.19f;	
					var newadjusting7 = joints["c1_frcylinder"].targetPosition;
					newadjusting7.z = newposition7;
					joints["c1_frcylinder"].targetPosition = newadjusting7;
				    }
				    else {
					var newposition7 = joints["c1_frcylinder"].targetPosition.z + 0.04f;	
					var newadjusting7 = joints["c1_frcylinder"].targetPosition;
					newadjusting7.z = newposition7;
					joints["c1_frcylinder"].targetPosition = newadjusting7;
				    }
					carneedsadjustmentright = 1;
				}
		    } else if (carneedsadjustmentright == 1) {
				if (joints["c1_frcylinder"].targetPosition.z > Globals.susfr) {
					var newposition7 = joints["c1_frcylinder"].targetPosition.z - 0.04f;	
					var newadjusting7 = joints["c1_frcylinder"].targetPosition;
					newadjusting7.z = newposition7;
					joints["c1_frcylinder"].targetPosition = newadjusting7;
				}
				if (joints["c1_frcylinder"].targetPosition.z < Globals.susfr) {
					var newposition7 = Globals.susfr;	
					var newadjusting7 = joints["c1_frcylinder"].targetPosition;
					newadjusting7.z = newposition7;
					joints["c1_frcylinder"].targetPosition = newadjusting7;
					carneedsadjustmentright = 0;
				}
			}
		    // c1's front targets move toward susfl and susfr by 0.005 per step, for example 0.10
		    // to 0.105 when susfl is 0.12. A target at or below 0, or above 0.19, is left alone
		    // here.
		    if (!RuntimeServices.EqualityOperator(Globals.flipping, 1) && adjustingfheight != 0) {
		        if (joints["c1_flcylinder"].targetPosition.z != Globals.susfl) {
				    if (joints["c1_flcylinder"].targetPosition.z <= 0.19f) {
						if(joints["c1_flcylinder"].targetPosition.z > 0) {
				    	if (joints["c1_flcylinder"].targetPosition.z > Globals.susfl) {
							var newposition = joints["c1_flcylinder"].targetPosition.z - 0.005f;	
							var newadjusting = joints["c1_flcylinder"].targetPosition;
							newadjusting.z = newposition;
							joints["c1_flcylinder"].targetPosition = newadjusting;
				    	} else {
							var newposition = joints["c1_flcylinder"].targetPosition.z + 0.005f;	
							var newadjusting = joints["c1_flcylinder"].targetPosition;
							newadjusting.z = newposition;
							joints["c1_flcylinder"].targetPosition = newadjusting;
						}
						// susfl is capped at 0.19, and a target pushed above 0.19 is put back to
						// 0.19.
						if(0.19f < Globals.susfl) Globals.susfl = 0.19f;
							if (joints["c1_flcylinder"].targetPosition.z > 0.19f) {
								var newposition3 = 0.19f;
								var newadjusting3 = joints["c1_flcylinder"].targetPosition;
								newadjusting3.z = newposition3;
								joints["c1_flcylinder"].targetPosition = newadjusting3;
							}
						}
					}
				}
		        // Same stepping for the front-right cylinder against susfr, with the same 0.19
		        // cap.
		        if (joints["c1_frcylinder"].targetPosition.z != Globals.susfr) {
				    if (joints["c1_frcylinder"].targetPosition.z <= 0.19f) {
						if(joints["c1_frcylinder"].targetPosition.z > 0) {
				    	if (joints["c1_frcylinder"].targetPosition.z > Globals.susfr) {
							var newposition1 = joints["c1_frcylinder"].targetPosition.z - 0.005f;	
							var newadjusting1 = joints["c1_frcylinder"].targetPosition;
							newadjusting1.z = newposition1;
							joints["c1_frcylinder"].targetPosition = newadjusting1;
				    	} else {
							var newposition1 = joints["c1_frcylinder"].targetPosition.z + 0.005f;	
							var newadjusting1 = joints["c1_frcylinder"].targetPosition;
							newadjusting1.z = newposition1;
							joints["c1_frcylinder"].targetPosition = newadjusting1;
						}
						if(0.19f < Globals.susfr) Globals.susfr = 0.19f;
							if (joints["c1_frcylinder"].targetPosition.z > 0.19f) {
								var newposition4 = 0.19f;	
								var newadjusting4 = joints["c1_frcylinder"].targetPosition;
								newadjusting4.z = newposition4;
								joints["c1_frcylinder"].targetPosition = newadjusting4;
							}
						}
					}
				}
				// c2's front targets are not stepped. They jump straight to the ai values, capped
				// at 0.19, under the same range test.
				if (joints["c2_flcylinder"].targetPosition.z != Globals.aisusfl) {
				    if (joints["c2_flcylinder"].targetPosition.z <= 0.19f) {
						if(joints["c2_flcylinder"].targetPosition.z > 0) {
							if(0.19f < Globals.aisusfl) Globals.aisusfl = 0.19f;
							var newposition2 = Globals.aisusfl;	
							var newadjusting2 = joints["c2_flcylinder"].targetPosition;
							newadjusting2.z = newposition2;
							joints["c2_flcylinder"].targetPosition = newadjusting2;
						}
					}
				}
				if (joints["c2_frcylinder"].targetPosition.z != Globals.aisusfr) {
				    if (joints["c2_frcylinder"].targetPosition.z <= 0.19f) {
						if(joints["c2_frcylinder"].targetPosition.z > 0) {
							if(0.19f < Globals.aisusfr) Globals.aisusfr = 0.19f;
							var newposition1 = Globals.aisusfr;	
							var newadjusting1 = joints["c2_frcylinder"].targetPosition;
							newadjusting1.z = newposition1;
							joints["c2_frcylinder"].targetPosition = newadjusting1;
						}
					}
				}
			}
		}
	}
}
