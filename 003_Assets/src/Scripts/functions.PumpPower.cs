/*
 * Works out a hydraulic power for each wheel corner of the current car from its pumps and upgrade
 * flags, and in some modes stores the car's class and upgrade code. updatepower picks one of three
 * paths by the value of save. With 3 it recomputes corner powers from the pending temp pump
 * powers. With 0 it builds pump powers from the upgrade code through pumppower plus a battery
 * bonus, sets suspension, and writes the car and user save files. With 1 it writes the pending
 * pump choice into the upgrade code, saves the same files and restarts the game through
 * reloadgame. All state is shared through Globals, and every call ends by zeroing the temp pump
 * powers, so they must be set before a call with save 3.
 */
using Boo.Lang.Runtime;
using UnityEngine;

public partial class functions : MonoBehaviour
{
    // The power of the pump whose item id (TLG) stands at one of positions 4-7 of the upgrade code:
    // 400, and 100 more for each grade of the pump's quality in the item data (the stock pump's is 0).
    public virtual float pumppower(string code)
    {
        // Only code[0] is used; TLGToInt turns it into the number used in the "<n>-quality" key.
        // If the lookup gives null, "0" is substituted and the result is 400. Text that is not an
        // integer makes int.Parse throw a FormatException. Example: a quality of 3 gives 400 + 300
        // = 700.
        return 400 + 100 * int.Parse((Globals.allitems[TLGToInt(code[0]) + "-quality"] ?? "0").ToString());
    }

    /// <summary>
    /// save is compared by value with 3, 0 and 1. Any other value skips every branch, so the call
    /// only resets the two max heights and the four temp pump powers.
    /// </summary>
    public virtual void updatepower(object save, object ignore)
    {
        // Both max heights are cleared at the start of every call, whichever mode runs.
        Globals.c1_maxheight = 0;
        Globals.c2_maxheight = 0;
        // The slot is fixed at "1", so every upgrade key read below has the form
        // "c1_<corner><part>", for example "c1_flhoseupgrade".
        string carSlot = "1";
        float leftPower = 0f;
        float rightPower = 0f;
        float averagePower = 0f;
        // The divisor is applied only when both corners of an axle share one pump. When the pumps
        // differ, the summed power is halved instead and is not divided.
        float powerDivisor = 1.2f;
        // These hold one bonus per corner: front-left, front-right, back-left, back-right. Each is
        // the sum of five flags: cylinder, hose and fitting give 50 each, springs give 130 and
        // adex gives 160, so a corner's bonus runs from 0 to 440.
        int flBonus = default(int), frBonus = default(int), blBonus = default(int), brBonus = default(int);
        // Mode 3 recomputes the corner powers from the temp pump powers set before the call. It
        // saves nothing.
        if (RuntimeServices.EqualityOperator(save, 3))
        {
            // The bonuses are reset here before the loop adds to them.
            flBonus = 0;
            frBonus = 0;
            blBonus = 0;
            brBonus = 0;
            // i is a class field, not a local, so this loop leaves it at 5 after it runs. The four
            // passes only route each corner index to its own block of flags.
            for (i = 1; i <= 4;
             i++)
            {
                int corner = i;
                if (corner == 1)
                {
                    // A flag counts only when the stored value equals 1. A missing or other value
                    // adds nothing to that corner.
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_flcylinderupgrade"], 1))
                        flBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_flhoseupgrade"], 1))
                        flBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_flfittingupgrade"], 1))
                        flBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_flspringsupgrade"], 1))
                        flBonus += 130;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_fladexupgrade"], 1))
                        flBonus += 160;
                }
                else if (corner == 2)
                {
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_frcylinderupgrade"], 1))
                        frBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_frhoseupgrade"], 1))
                        frBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_frfittingupgrade"], 1))
                        frBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_frspringsupgrade"], 1))
                        frBonus += 130;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_fradexupgrade"], 1))
                        frBonus += 160;
                }
                else if (corner == 3)
                {
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_blcylinderupgrade"], 1))
                        blBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_blhoseupgrade"], 1))
                        blBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_blfittingupgrade"], 1))
                        blBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_blspringsupgrade"], 1))
                        blBonus += 130;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_bladexupgrade"], 1))
                        blBonus += 160;
                }
                else if (corner == 4)
                {
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_brcylinderupgrade"], 1))
                        brBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_brhoseupgrade"], 1))
                        brBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_brfittingupgrade"], 1))
                        brBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_brspringsupgrade"], 1))
                        brBonus += 130;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_bradexupgrade"], 1))
                        brBonus += 160;
                }
            }
            // The temp powers are copied in before use because the end of this method zeroes them.
            Globals.p1power = Globals.tempp1power;
            Globals.p2power = Globals.tempp2power;
            Globals.p3power = Globals.tempp3power;
            Globals.p4power = Globals.tempp4power;
            // When both front pumps are the same, both corners use that single pump's power. A
            // shared value of 1 uses p1power, and any other shared value uses p2power.
            if (Globals.flpump == Globals.frpump)
            {
                if (Globals.flpump == 1)
                {
                    // Each side adds its own bonus to the shared pump power and is divided by 1.2.
                    // The two results are then averaged. Example: p1power 500, flBonus 50, frBonus
                    // 180 gives 550/1.2 = 458.33 and 680/1.2 = 566.67, so both front corners get
                    // 512.5.
                    leftPower = Globals.p1power + flBonus;
                    rightPower = Globals.p1power + frBonus;
                    leftPower /= powerDivisor;
                    rightPower /= powerDivisor;
                    averagePower = leftPower + rightPower;
                    averagePower /= 2;
                    // Both front corners get the same averaged value, so the two sides never
                    // differ after this step.
                    Globals.active_flpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower);
                    Globals.active_frpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower);
                }
                else
                {
                    leftPower = Globals.p2power + flBonus;
                    rightPower = Globals.p2power + frBonus;
                    leftPower /= powerDivisor;
                    rightPower /= powerDivisor;
                    averagePower = leftPower + rightPower;
                    averagePower /= 2;
                    Globals.active_flpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower);
                    Globals.active_frpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower);
                }

                // A shared front pump marks the car as class "1" in loaddata. In this mode nothing
                // saves it.
                Globals.loaddata["c1_carclass"] = "1";
            }
            else
            {
                // With two different front pumps, both pumps and both bonuses are summed and
                // halved, with no 1.2 divisor. Example: p1power 500, p2power 600, flBonus 50,
                // frBonus 0 gives 1150/2 = 575 for each front corner.
                averagePower = Globals.p1power + flBonus + Globals.p2power + frBonus;
                Globals.active_flpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower / 2);
                Globals.active_frpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower / 2);
                Globals.loaddata["c1_carclass"] = "2";
            }

            // The first else belongs to the inner test on pump 3, and the second else belongs to
            // the outer equality test. The back axle sets no class.
            if (Globals.blpump == Globals.brpump)
                if (Globals.blpump == 3)
                {
                    // A shared back pump value of 3 uses p3power. Any other shared value uses
                    // p4power. The 1.2 divisor and the averaging work the same as on the front.
                    leftPower = Globals.p3power + blBonus;
                    rightPower = Globals.p3power + brBonus;
                    leftPower /= powerDivisor;
                    rightPower /= powerDivisor;
                    averagePower = leftPower + rightPower;
                    averagePower /= 2;
                    Globals.active_blpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower);
                    Globals.active_brpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower);
                }
                else
                {
                    leftPower = Globals.p4power + blBonus;
                    rightPower = Globals.p4power + brBonus;
                    leftPower /= powerDivisor;
                    rightPower /= powerDivisor;
                    averagePower = leftPower + rightPower;
                    averagePower /= 2;
                    Globals.active_blpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower);
                    Globals.active_brpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower);
                }
            else
            {
                // With different back pumps, p3 and p4 plus both back bonuses are summed and
                // halved, with no divisor.
                averagePower = Globals.p3power + blBonus + Globals.p4power + brBonus;
                Globals.active_blpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower / 2);
                Globals.active_brpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower / 2);
            }
        }
        else if (RuntimeServices.EqualityOperator(save, 0))
        {
            // Battery levels 2 to 7 map to (level - 1) × 250/6, from 41.67 up to 250. Example:
            // level 4 gives 3 × 41.67 = 125. Any other value, including 1 or a missing one, gives
            // 0.
            if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_battery"], 2))
                Globals.batterypower = 41.666668f;
            else if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_battery"], 3))
                Globals.batterypower = 83.333336f;
            else if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_battery"], 4))
                Globals.batterypower = 125;
            else if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_battery"], 5))
                Globals.batterypower = 166.66667f;
            else if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_battery"], 6))
                Globals.batterypower = 208.33333f;
            else if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_battery"], 7))
                Globals.batterypower = 250;
            else
                Globals.batterypower = 0;
            // This flag summing is the same as in mode 3, so a change to the bonus values must be
            // made in both places.
            flBonus = 0;
            frBonus = 0;
            blBonus = 0;
            brBonus = 0;
            // As in mode 3, this loop sets the class field i, which ends at 5.
            for (i = 1; i <= 4; i++)
            {
                int corner = i;
                if (corner == 1)
                {
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_flcylinderupgrade"], 1))
                        flBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_flhoseupgrade"], 1))
                        flBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_flfittingupgrade"], 1))
                        flBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_flspringsupgrade"], 1))
                        flBonus += 130;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_fladexupgrade"], 1))
                        flBonus += 160;
                }
                else if (corner == 2)
                {
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_frcylinderupgrade"], 1))
                        frBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_frhoseupgrade"], 1))
                        frBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_frfittingupgrade"], 1))
                        frBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_frspringsupgrade"], 1))
                        frBonus += 130;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_fradexupgrade"], 1))
                        frBonus += 160;
                }
                else if (corner == 3)
                {
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_blcylinderupgrade"], 1))
                        blBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_blhoseupgrade"], 1))
                        blBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_blfittingupgrade"], 1))
                        blBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_blspringsupgrade"], 1))
                        blBonus += 130;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_bladexupgrade"], 1))
                        blBonus += 160;
                }
                else if (corner == 4)
                {
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_brcylinderupgrade"], 1))
                        brBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_brhoseupgrade"], 1))
                        brBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_brfittingupgrade"], 1))
                        brBonus += 50;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_brspringsupgrade"], 1))
                        brBonus += 130;
                    if (RuntimeServices.EqualityOperator(Globals.upgrades["c" + carSlot + "_bradexupgrade"], 1))
                        brBonus += 160;
                }
            }
            // Characters 4 to 7 of the upgrade code go one by one into pumppower, and the battery
            // bonus is added to each. Example: a pump of quality 2 with battery level 4 gives 400
            // + 200 + 125 = 725. An upgrade code shorter than 8 characters throws an index error
            // here.
            Globals.mp1power = pumppower(Globals.loaddata["c1_carupgrades"].ToString()[4].ToString()) + Globals.batterypower;
            Globals.mp2power = pumppower(Globals.loaddata["c1_carupgrades"].ToString()[5].ToString()) + Globals.batterypower;
            Globals.mp3power = pumppower(Globals.loaddata["c1_carupgrades"].ToString()[6].ToString()) + Globals.batterypower;
            Globals.mp4power = pumppower(Globals.loaddata["c1_carupgrades"].ToString()[7].ToString()) + Globals.batterypower;
            // Here the working powers come from the upgrade code instead of the temp powers that
            // mode 3 uses. The corner math below is the same as in mode 3.
            Globals.p1power = Globals.mp1power;
            Globals.p2power = Globals.mp2power;
            Globals.p3power = Globals.mp3power;
            Globals.p4power = Globals.mp4power;
            if (Globals.flpump == Globals.frpump)
            {
                if (Globals.flpump == 1)
                {
                    leftPower = Globals.p1power + flBonus;
                    rightPower = Globals.p1power + frBonus;
                    leftPower /= powerDivisor;
                    rightPower /= powerDivisor;
                    averagePower = leftPower + rightPower;
                    averagePower /= 2;
                    Globals.active_flpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower);
                    Globals.active_frpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower);
                }
                else
                {
                    leftPower = Globals.p2power + flBonus;
                    rightPower = Globals.p2power + frBonus;
                    leftPower /= powerDivisor;
                    rightPower /= powerDivisor;
                    averagePower = leftPower + rightPower;
                    averagePower /= 2;
                    Globals.active_flpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower);
                    Globals.active_frpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower);
                }

                // The class written here is only provisional. The classcheck result further down
                // replaces it before anything is saved.
                Globals.loaddata["c1_carclass"] = "1";
            }
            else
            {
                averagePower = Globals.p1power + flBonus + Globals.p2power + frBonus;
                Globals.active_flpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower / 2);
                Globals.active_frpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower / 2);
                Globals.loaddata["c1_carclass"] = "2";
            }

            // This back-axle logic matches mode 3, including how the else clauses pair up.
            if (Globals.blpump == Globals.brpump)
                if (Globals.blpump == 3)
                {
                    leftPower = Globals.p3power + blBonus;
                    rightPower = Globals.p3power + brBonus;
                    leftPower /= powerDivisor;
                    rightPower /= powerDivisor;
                    averagePower = leftPower + rightPower;
                    averagePower /= 2;
                    Globals.active_blpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower);
                    Globals.active_brpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower);
                }
                else
                {
                    leftPower = Globals.p4power + blBonus;
                    rightPower = Globals.p4power + brBonus;
                    leftPower /= powerDivisor;
                    rightPower /= powerDivisor;
                    averagePower = leftPower + rightPower;
                    averagePower /= 2;
                    Globals.active_blpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower);
                    Globals.active_brpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower);
                }
            else
            {
                averagePower = Globals.p3power + blBonus + Globals.p4power + brBonus;
                Globals.active_blpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower / 2);
                Globals.active_brpower = UnityScript.Lang.UnityBuiltins.parseFloat(averagePower / 2);
            }

            // The login data's suspension value wins when it is "0" to "4". Only when it is none
            // of these is the car's own c1_suspension used. If neither matches, suspension keeps
            // its previous value. Both levels map 0 to 4 onto 0.2, 0.38, 0.48, 0.7 and 0.9.
            if (Globals.logindata["c_rsuspension"].ToString() == "0")
                Globals.suspension = 0.2f;
            else if (Globals.logindata["c_rsuspension"].ToString() == "1")
                Globals.suspension = 0.38f;
            else if (Globals.logindata["c_rsuspension"].ToString() == "2")
                Globals.suspension = 0.48f;
            else if (Globals.logindata["c_rsuspension"].ToString() == "3")
                Globals.suspension = 0.7f;
            else if (Globals.logindata["c_rsuspension"].ToString() == "4")
                Globals.suspension = 0.9f;
            else if (Globals.loaddata["c1_suspension"].ToString() == "0")
                Globals.suspension = 0.2f;
            else if (Globals.loaddata["c1_suspension"].ToString() == "1")
                Globals.suspension = 0.38f;
            else if (Globals.loaddata["c1_suspension"].ToString() == "2")
                Globals.suspension = 0.48f;
            else if (Globals.loaddata["c1_suspension"].ToString() == "3")
                Globals.suspension = 0.7f;
            else if (Globals.loaddata["c1_suspension"].ToString() == "4")
                Globals.suspension = 0.9f;
            // classcheck reads the whole upgrade code and has the final say on the class. A result
            // of 1 stores "1", and any other result stores "2", overriding the value set from the
            // front pumps.
            int carClass = classcheck(Globals.loaddata["c1_carupgrades"].ToString().ToCharArray());
            if (carClass == 1)
                Globals.loaddata["c1_carclass"] = "1";
            else
                Globals.loaddata["c1_carclass"] = "2";
            // The upgrade code and class are copied into the car save object before encryption, so
            // the file gets the values computed in this call.
            Globals.carsavedata.c1_carupgrades = (string)Globals.loaddata["c1_carupgrades"];
            Globals.carsavedata.c1_carclass = (string)Globals.loaddata["c1_carclass"];
            // Colors and upgrades are encrypted in place just for the write. They are decrypted
            // straight after, so the in-memory save object stays readable for later calls.
            Globals.carsavedata.c1_carcolors = encryptString(Globals.carsavedata.c1_carcolors, 1);
            Globals.carsavedata.c1_carupgrades = encryptString(Globals.carsavedata.c1_carupgrades, 1);
            // The file name follows the car number, for example "Car3.xml" for car 3.
            gameObject.GetComponent<SaveGame>().Save("Car" + Globals.carnum + ".xml", Globals.carsavedata);
            // This must follow the save. Skipping it would leave the in-memory fields encrypted,
            // and the next save would encrypt them a second time.
            Globals.carsavedata.c1_carcolors = decryptString(Globals.carsavedata.c1_carcolors);
            Globals.carsavedata.c1_carupgrades = decryptString(Globals.carsavedata.c1_carupgrades);
            // Only car numbers 1 to 20 have a class field in the user save. Any other number
            // changes no field, but User.xml is still written below.
            if (RuntimeServices.EqualityOperator(Globals.carnum, 1))
                Globals.usersavedata.carclass_1 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 2))
                Globals.usersavedata.carclass_2 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 3))
                Globals.usersavedata.carclass_3 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 4))
                Globals.usersavedata.carclass_4 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 5))
                Globals.usersavedata.carclass_5 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 6))
                Globals.usersavedata.carclass_6 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 7))
                Globals.usersavedata.carclass_7 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 8))
                Globals.usersavedata.carclass_8 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 9))
                Globals.usersavedata.carclass_9 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 10))
                Globals.usersavedata.carclass_10 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 11))
                Globals.usersavedata.carclass_11 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 12))
                Globals.usersavedata.carclass_12 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 13))
                Globals.usersavedata.carclass_13 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 14))
                Globals.usersavedata.carclass_14 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 15))
                Globals.usersavedata.carclass_15 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 16))
                Globals.usersavedata.carclass_16 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 17))
                Globals.usersavedata.carclass_17 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 18))
                Globals.usersavedata.carclass_18 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 19))
                Globals.usersavedata.carclass_19 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 20))
                Globals.usersavedata.carclass_20 = (string)Globals.loaddata["c1_carclass"];
            // The user file is written after the car file, so both hold the same class for this
            // car.
            gameObject.GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
        }
        else if (RuntimeServices.EqualityOperator(save, 1))
        {
            // Mode 1 commits the pending pump choice held in the four temp pump values.
            MonoBehaviour.print("Saving data");
            string posturl = "http://" + Globals.domain + "/gscripts/savehydraulics.php";
            WWWForm form = new WWWForm();
            form.AddField("version", Globals.version.ToString());
            form.AddField("carnum", Globals.carnum.ToString());
            form.AddField("carid", Globals.loaddata["c1_carid"].ToString());
            form.AddField("skey", Globals.skey.ToString());
            form.AddField("user", Globals.logindata["username"].ToString());
            form.AddField("guest", Globals.guest.ToString());
            form.AddField("carupgrades", Globals.loaddata["c1_carupgrades"].ToString());
            form.AddField("cash", Globals.cash.ToString());
            form.AddField("flpump", Globals.tempflpump.ToString());
            form.AddField("frpump", Globals.tempfrpump.ToString());
            form.AddField("blpump", Globals.tempblpump.ToString());
            form.AddField("brpump", Globals.tempbrpump.ToString());
            // hydraulicchange receives the current upgrade code as characters plus the four
            // pending pump values. Its result replaces the stored upgrade code, which the class
            // check and the save below then use.
            Globals.loaddata["c1_carupgrades"] = hydraulicchange(Globals.loaddata["c1_carupgrades"].ToString().ToCharArray(), Globals.tempflpump, Globals.tempfrpump, Globals.tempblpump, Globals.tempbrpump);
            if (RuntimeServices.EqualityOperator(Globals.tempflpump, Globals.tempfrpump))
                Globals.loaddata["c1_carclass"] = "1";
            else
                Globals.loaddata["c1_carclass"] = "2";
            // As in mode 0, classcheck on the new upgrade code decides the stored class. 1 gives
            // "1", and anything else gives "2".
            int carClass = classcheck(Globals.loaddata["c1_carupgrades"].ToString().ToCharArray());
            if (carClass == 1)
                Globals.loaddata["c1_carclass"] = "1";
            else
                Globals.loaddata["c1_carclass"] = "2";
            // The car save steps below match mode 0: copy, encrypt, write to Car<carnum>.xml, then
            // decrypt.
            Globals.carsavedata.c1_carupgrades = (string)Globals.loaddata["c1_carupgrades"];
            Globals.carsavedata.c1_carclass = (string)Globals.loaddata["c1_carclass"];
            // Encryption is done in place and undone straight after the save. Keep the save
            // between them so the file holds the encrypted form and memory holds the plain one.
            Globals.carsavedata.c1_carcolors = encryptString(Globals.carsavedata.c1_carcolors, 1);
            Globals.carsavedata.c1_carupgrades = encryptString(Globals.carsavedata.c1_carupgrades, 1);
            gameObject.GetComponent<SaveGame>().Save("Car" + Globals.carnum + ".xml", Globals.carsavedata);
            Globals.carsavedata.c1_carcolors = decryptString(Globals.carsavedata.c1_carcolors);
            Globals.carsavedata.c1_carupgrades = decryptString(Globals.carsavedata.c1_carupgrades);
            // The same mapping from car number to user class field as in mode 0. Car numbers
            // outside 1 to 20 update no field.
            if (RuntimeServices.EqualityOperator(Globals.carnum, 1))
                Globals.usersavedata.carclass_1 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 2))
                Globals.usersavedata.carclass_2 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 3))
                Globals.usersavedata.carclass_3 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 4))
                Globals.usersavedata.carclass_4 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 5))
                Globals.usersavedata.carclass_5 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 6))
                Globals.usersavedata.carclass_6 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 7))
                Globals.usersavedata.carclass_7 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 8))
                Globals.usersavedata.carclass_8 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 9))
                Globals.usersavedata.carclass_9 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 10))
                Globals.usersavedata.carclass_10 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 11))
                Globals.usersavedata.carclass_11 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 12))
                Globals.usersavedata.carclass_12 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 13))
                Globals.usersavedata.carclass_13 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 14))
                Globals.usersavedata.carclass_14 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 15))
                Globals.usersavedata.carclass_15 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 16))
                Globals.usersavedata.carclass_16 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 17))
                Globals.usersavedata.carclass_17 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 18))
                Globals.usersavedata.carclass_18 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 19))
                Globals.usersavedata.carclass_19 = (string)Globals.loaddata["c1_carclass"];
            else if (RuntimeServices.EqualityOperator(Globals.carnum, 20))
                Globals.usersavedata.carclass_20 = (string)Globals.loaddata["c1_carclass"];
            // After both files are written, the shop state is reset so that reloadgame starts with
            // no stale items or purchases.
            gameObject.GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
            Globals.shoploaded = 0;
            Globals.items.Clear();
            Globals.items.Clear();
            // Clearing buying drops any pending purchases before the reload.
            Globals.buying.Clear();
            // Starts reloadgame as a coroutine on this MonoBehaviour, so it runs on later frames
            // after this method returns.
            StartCoroutine_Auto(reloadgame());
        }

        // These run after every mode, including unknown ones, so temp powers set for one mode-3
        // call never carry into the next call.
        Globals.tempp1power = 0;
        Globals.tempp2power = 0;
        Globals.tempp3power = 0;
        Globals.tempp4power = 0;
    }
}
