/*
 * Rebuilds the submesh layout of one car part model per call from the owner's saved upgrades and
 * colours. setupmesh compares the model's name with the "c{number}_" prefixed names of the black,
 * wheel, material3, material2 and material1 parts. The black, wheel, material3 and material2
 * branches choose piece ids from Globals.upgrades and Globals.loaddata, resolve them through
 * Globals.carmdata to source submesh indices, and write the merged triangles into a fixed number
 * of submeshes. The material1 branch builds a 21-submesh layout through repeated altermesh calls,
 * appends entries to Globals.shaveddelete and sets Globals.splitbumper. The material2 branch reads
 * both of those globals, so for them to reflect a car's current setup its material1 model has to
 * be processed before its material2 model. Loop counters, num, oldMesh and newMesh are members of
 * the partial class rather than locals, so their values carry across branches and across calls.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
public partial class functions : MonoBehaviour
{
    /// <summary>
    /// number and carmodel are untyped objects that the Boo runtime joins into strings, so number 3
    /// gives the prefix "c3_" and carmodel 2 gives keys starting "car2". The method returns 1 on
    /// every path, whether or not any branch matched.
    /// </summary>
    public virtual int setupmesh(GameObject model, System.Object number, System.Object carmodel)
    {
        // debug is a class member, and every print below is guarded by debug == 1. This method
        // only ever sets it to 0, so those timing prints stay silent unless debug is changed
        // elsewhere.
        debug = 0;
        // The five part tests below are separate ifs, not an else chain. Once a branch strips the
        // prefix from name, any later prefixed comparison is made against the shortened value.
        var name = model.name;
        // Black part: the base piece and an optional moulding piece are merged into a single
        // submesh.
        if (name == RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_black")) {
            // asset holds piece ids as strings, because each id becomes the last segment of a
            // carmdata key.
            var asset = new UnityScript.Lang.Array();
            asset.Push("1");
            // The moulding piece is only considered when neither _shavedbumper nor _moldedbumper
            // equals 1. A shaved or molded bumper keeps only the base piece.
            if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1) && !RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1)) {
                // _moulding 1, 2 or 3 adds piece "2", "3" or "4", which is the moulding value plus
                // one. Any other value adds nothing. For example, _moulding 2 with a plain bumper
                // gives asset ["1", "3"].
                if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1)) asset.Push("2"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2)) asset.Push("3"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3)) asset.Push("4");
            }
            // Reading MeshFilter.mesh returns the filter's own mesh instance, so these changes
            // apply to this object's mesh and not to a shared asset. Every branch fetches the mesh
            // this way.
            var mesh = ((MeshFilter)model.GetComponent(typeof(MeshFilter))).mesh;
            // triangles collects vertex indices from every selected source submesh, in the order
            // the ids appear in asset.
            var triangles = new System.Collections.ArrayList();
            // Removes every occurrence of "c{number}_", so "c3_black" becomes "black". That
            // shortened name is the middle segment of the carmdata keys built below.
            name = name.ToString().Replace(RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_"), string.Empty);
            // Timing print for following the branch. Like all the prints here, it runs only when
            // debug is 1.
            if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Adding Ranges", " "), Time.time));
            // i is a class member shared by every loop in this method, which is why each loop sets
            // it back to 0 first.
            i = 0;
            while (i < asset.length) {
                // Keys have the form "car{carmodel}-black-{id}", for example "car2-black-3". The
                // stored value is parsed as the index of the source submesh that holds that
                // piece's triangles. Ids with no entry are skipped, so a moulding piece the car
                // does not define simply leaves the base piece alone. A non-numeric value makes
                // int.Parse throw.
                if (!RuntimeServices.EqualityOperator(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "-"), name), "-"), asset[i])], null)) {
                    if (!RuntimeServices.EqualityOperator(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "-"), name), "-"), asset[i])], null)) triangles.AddRange(mesh.GetTriangles(int.Parse(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "-"), name), "-"), asset[i])].ToString())));
                }
                i++;
            }
            if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Setting submesh count", " "), Time.time));
            // Every triangle was already read from the old submeshes in the loop above. The count
            // is lowered to one only now because submeshes above index 0 are dropped as soon as it
            // shrinks.
            mesh.subMeshCount = 1;
            // ToArray(typeof(int)) turns the merged ArrayList into the int[] that SetTriangles
            // takes, and the whole merged set becomes submesh 0.
            mesh.SetTriangles(((int[])triangles.ToArray(typeof(int))), 0);
            asset.Clear();
            triangles.Clear();
        }
        // Wheel part: the wheel pieces are sorted into eight groups according to which saved wheel
        // colours match, and each group is written to its own submesh.
        if (name == RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_wheel")) {
            // wheela through wheelh become submeshes 0 through 7, in that order.
            var wheela = new UnityScript.Lang.Array();
            var wheelb = new UnityScript.Lang.Array();
            var wheelc = new UnityScript.Lang.Array();
            var wheeld = new UnityScript.Lang.Array();
            var wheele = new UnityScript.Lang.Array();
            var wheelf = new UnityScript.Lang.Array();
            var wheelg = new UnityScript.Lang.Array();
            var wheelh = new UnityScript.Lang.Array();
            // Pieces 1 and 2 always go to groups a and b, the groups that belong with the rim.
            wheela.Push("1");
            wheelb.Push("2");
            // Piece 3 joins group b when the saved _rim and _nipples colours compare equal, and
            // otherwise gets group c on its own.
            if (RuntimeServices.EqualityOperator(Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_rim")], Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_nipples")])) wheelb.Push("3"); else wheelc.Push("3");
            // Piece 4 takes the first match. If rim equals spokes it goes to b. If nipples equals
            // spokes it goes to c, sharing that group with a separately coloured piece 3.
            // Otherwise it gets group d.
            if (RuntimeServices.EqualityOperator(Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_rim")], Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_spokes")])) wheelb.Push("4"); else if (RuntimeServices.EqualityOperator(Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_nipples")], Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_spokes")])) wheelc.Push("4"); else wheeld.Push("4");
            // Pieces 5 and 6 share groups a and b with the rim when the hub colour equals the rim
            // colour. Otherwise they go to groups e and f.
            if (RuntimeServices.EqualityOperator(Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_rim")], Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_hub")])) {
                wheela.Push("5");
                wheelb.Push("6");
            } else {
                wheele.Push("5");
                wheelf.Push("6");
            }
            // wheelwhite holds the id of the second ko piece. It defaults to "7", and a _ko
            // upgrade from 1 to 6 picks "8" to "13" (the upgrade value plus 7). Any other value
            // keeps "7".
            var wheelwhite = "7";
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_ko")], 6)) wheelwhite = "13"; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_ko")], 5)) wheelwhite = "12"; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_ko")], 4)) wheelwhite = "11"; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_ko")], 3)) wheelwhite = "10"; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_ko")], 2)) wheelwhite = "9"; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_ko")], 1)) wheelwhite = "8";
            // Piece 14 and the chosen wheelwhite piece go to the rim groups a and b when ko
            // matches the rim colour, to the hub groups e and f when it matches the hub, and
            // otherwise to g and h. Example: rim equals nipples, nipples equals spokes, rim
            // differs from hub, hub equals ko, and _ko upgrade is 2. That gives a ["1"], b
            // ["2","3"], c ["4"], e ["5","14"] and f ["6","9"].
            if (RuntimeServices.EqualityOperator(Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_rim")], Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_ko")])) {
                wheela.Push("14");
                wheelb.Push(wheelwhite);
            } else if (RuntimeServices.EqualityOperator(Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_hub")], Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_ko")])) {
                wheele.Push("14");
                wheelf.Push(wheelwhite);
            } else {
                wheelg.Push("14");
                wheelh.Push(wheelwhite);
            }
            // Triangles are read from this mesh while it still has its original submeshes. The
            // count changes only after all eight groups are gathered.
            var mesh = ((MeshFilter)model.GetComponent(typeof(MeshFilter))).mesh;
            var triangles1 = new System.Collections.ArrayList();
            var triangles2 = new System.Collections.ArrayList();
            var triangles3 = new System.Collections.ArrayList();
            var triangles4 = new System.Collections.ArrayList();
            var triangles5 = new System.Collections.ArrayList();
            var triangles6 = new System.Collections.ArrayList();
            var triangles7 = new System.Collections.ArrayList();
            var triangles8 = new System.Collections.ArrayList();
            // The wheel keys below do not use name. They have the form "wheel{carmodel}-{id}", for
            // example "wheel2-14".
            name = name.ToString().Replace(RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_"), string.Empty);
            i = 0;
            // Each of the eight loops resolves one group's ids through carmdata and appends the
            // triangles of the listed source submeshes. Ids with no entry are skipped, so a group
            // can end up empty.
            while (i < wheela.length) {
                if (!RuntimeServices.EqualityOperator(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("wheel", carmodel), "-"), wheela[i])], null)) triangles1.AddRange(mesh.GetTriangles(int.Parse(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("wheel", carmodel), "-"), wheela[i])].ToString())));
                i++;
            }
            i = 0;
            // Group b usually collects several ids, and their triangles are concatenated in push
            // order.
            while (i < wheelb.length) {
                if (!RuntimeServices.EqualityOperator(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("wheel", carmodel), "-"), wheelb[i])], null)) triangles2.AddRange(mesh.GetTriangles(int.Parse(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("wheel", carmodel), "-"), wheelb[i])].ToString())));
                i++;
            }
            i = 0;
            // Group c is filled only when nipples or spokes differ from the rim colour.
            while (i < wheelc.length) {
                if (!RuntimeServices.EqualityOperator(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("wheel", carmodel), "-"), wheelc[i])], null)) triangles3.AddRange(mesh.GetTriangles(int.Parse(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("wheel", carmodel), "-"), wheelc[i])].ToString())));
                i++;
            }
            i = 0;
            while (i < wheeld.length) {
                if (!RuntimeServices.EqualityOperator(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("wheel", carmodel), "-"), wheeld[i])], null)) triangles4.AddRange(mesh.GetTriangles(int.Parse(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("wheel", carmodel), "-"), wheeld[i])].ToString())));
                i++;
            }
            i = 0;
            // Groups e and f are filled only when the hub colour differs from the rim, or when ko
            // matches the hub.
            while (i < wheele.length) {
                if (!RuntimeServices.EqualityOperator(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("wheel", carmodel), "-"), wheele[i])], null)) triangles5.AddRange(mesh.GetTriangles(int.Parse(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("wheel", carmodel), "-"), wheele[i])].ToString())));
                i++;
            }
            i = 0;
            while (i < wheelf.length) {
                if (!RuntimeServices.EqualityOperator(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("wheel", carmodel), "-"), wheelf[i])], null)) triangles6.AddRange(mesh.GetTriangles(int.Parse(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("wheel", carmodel), "-"), wheelf[i])].ToString())));
                i++;
            }
            i = 0;
            // Groups g and h are filled only when ko matches neither the rim nor the hub.
            while (i < wheelg.length) {
                if (!RuntimeServices.EqualityOperator(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("wheel", carmodel), "-"), wheelg[i])], null)) triangles7.AddRange(mesh.GetTriangles(int.Parse(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("wheel", carmodel), "-"), wheelg[i])].ToString())));
                i++;
            }
            i = 0;
            while (i < wheelh.length) {
                if (!RuntimeServices.EqualityOperator(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("wheel", carmodel), "-"), wheelh[i])], null)) triangles8.AddRange(mesh.GetTriangles(int.Parse(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("wheel", carmodel), "-"), wheelh[i])].ToString())));
                i++;
            }
            // The count is set to eight only after every group is gathered. If the mesh had
            // submeshes beyond index 7, they are dropped by this assignment.
            mesh.subMeshCount = 8;
            // Groups are written in order a to h. A group left empty gives an empty submesh at its
            // index.
            mesh.SetTriangles(((int[])triangles1.ToArray(typeof(int))), 0);
            mesh.SetTriangles(((int[])triangles2.ToArray(typeof(int))), 1);
            mesh.SetTriangles(((int[])triangles3.ToArray(typeof(int))), 2);
            mesh.SetTriangles(((int[])triangles4.ToArray(typeof(int))), 3);
            mesh.SetTriangles(((int[])triangles5.ToArray(typeof(int))), 4);
            mesh.SetTriangles(((int[])triangles6.ToArray(typeof(int))), 5);
            mesh.SetTriangles(((int[])triangles7.ToArray(typeof(int))), 6);
            mesh.SetTriangles(((int[])triangles8.ToArray(typeof(int))), 7);
            wheela.Clear();
            wheelb.Clear();
            wheelc.Clear();
            wheeld.Clear();
            wheele.Clear();
            wheelf.Clear();
            wheelg.Clear();
            wheelh.Clear();
            triangles1.Clear();
            triangles2.Clear();
            triangles4.Clear();
            triangles5.Clear();
            triangles6.Clear();
            triangles7.Clear();
            triangles8.Clear();
        }
        // Interior part (material3): a seats list is merged into submesh 0 and a mirrors list into
        // submesh 1.
        if (name == RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_material3")) {
            var seats = new UnityScript.Lang.Array();
            var mirrors = new UnityScript.Lang.Array();
            // Piece 1 always goes to seats, and piece 2 is the only mirrors piece.
            seats.Push("1");
            mirrors.Push("2");
            // The _top upgrade decides which of pieces 7 to 19 join the seats. With _top 0, every
            // piece from 8 to 19 is added.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 0)) {
                i = 8;
                while (i <= 19) {
                    seats.Push(i.ToString());
                    i++;
                }
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 1)) seats.Push("7"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 2)) {
                // _top 2 adds pieces 8 to 16.
                i = 8;
                while (i <= 16) {
                    seats.Push(i.ToString());
                    i++;
                }
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 3)) {
                // _top 3 adds pieces 8 to 19 except 15 and 18, ten pieces in all.
                i = 8;
                while (i <= 19) {
                    if (i != 15 && i != 18) seats.Push(i.ToString());
                    i++;
                }
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 4)) {
                // _top 4 adds pieces 8 to 19 except 10 and 12.
                i = 8;
                while (i <= 19) {
                    if (i != 10 && i != 12) seats.Push(i.ToString());
                    i++;
                }
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 5)) {
                // _top 5 adds pieces 8 to 13.
                i = 8;
                while (i <= 13) {
                    seats.Push(i.ToString());
                    i++;
                }
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 6)) {
                // _top 6 adds only 9, 11, 16 and 19. A _top value outside 0 to 6 adds none of
                // pieces 7 to 19 in this chain.
                seats.Push("9");
                seats.Push("11");
                seats.Push("16");
                seats.Push("19");
            }
            // Piece 7 is also pushed when _top is 1 or _toptype is 3, separately from the chain
            // above.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 1) || RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 3)) seats.Push("7");
            // For any _top other than 1, _toptype 1 to 4 adds a first piece of 21, 24, 27 or 30.
            // It then adds one more piece, which is the next id if the back window is shaved and
            // the id after that if it is not. Example: _toptype 2 with an unshaved back window
            // adds 24 and 26.
            if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 1)) if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 1)) {
                seats.Push("21");
                if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbackwindow")], 1)) seats.Push("22"); else seats.Push("23");
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 2)) {
                seats.Push("24");
                if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbackwindow")], 1)) seats.Push("25"); else seats.Push("26");
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 3)) {
                seats.Push("27");
                if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbackwindow")], 1)) seats.Push("28"); else seats.Push("29");
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 4)) {
                seats.Push("30");
                if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbackwindow")], 1)) seats.Push("31"); else seats.Push("32");
            }
            // The triangles for both lists are read before the submesh count is lowered to two.
            var mesh = ((MeshFilter)model.GetComponent(typeof(MeshFilter))).mesh;
            var triangles1 = new System.Collections.ArrayList();
            var triangles6 = new System.Collections.ArrayList();
            // name becomes "material3", which gives keys such as "car2-material3-21".
            name = name.ToString().Replace(RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_"), string.Empty);
            i = 0;
            // The seats ids are resolved to source submeshes and merged into one list. Ids without
            // a carmdata entry are skipped.
            while (i < seats.length) {
                if (!RuntimeServices.EqualityOperator(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "-"), name), "-"), seats[i])], null)) triangles1.AddRange(mesh.GetTriangles(int.Parse(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "-"), name), "-"), seats[i])].ToString())));
                i++;
            }
            i = 0;
            // The mirrors list uses the same lookup and is merged separately.
            while (i < mirrors.length) {
                if (!RuntimeServices.EqualityOperator(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "-"), name), "-"), mirrors[i])], null)) triangles6.AddRange(mesh.GetTriangles(int.Parse(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "-"), name), "-"), mirrors[i])].ToString())));
                i++;
            }
            // The layout has two submeshes: seats in 0 and mirrors in 1.
            mesh.subMeshCount = 2;
            mesh.SetTriangles(((int[])triangles1.ToArray(typeof(int))), 0);
            mesh.SetTriangles(((int[])triangles6.ToArray(typeof(int))), 1);
            seats.Clear();
            triangles1.Clear();
            triangles6.Clear();
        }
        // Exterior trim part (material2): mouldings are merged into submesh 0, grills into 1 and
        // windows into 2.
        if (name == RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_material2")) {
            var grills = new UnityScript.Lang.Array();
            var mouldings = new UnityScript.Lang.Array();
            var windows = new UnityScript.Lang.Array();
            // Window piece 145 is included in every case.
            windows.Push("145");
            // This path runs when none of shavedsidewindowid1 to shavedsidewindowid4 is in
            // Globals.shaveddelete, which the _material1 branch appends to. The back window piece
            // (146 to 149 by _toptype) is added unless _shavedbackwindow is 1. The side piece (150
            // to 153) is added unless _top is 1.
            if (!Globals.shaveddelete.Contains(shavedsidewindowid1) && !Globals.shaveddelete.Contains(shavedsidewindowid2) && !Globals.shaveddelete.Contains(shavedsidewindowid3) && !Globals.shaveddelete.Contains(shavedsidewindowid4)) {
                if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 1)) {
                    if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbackwindow")], 1)) windows.Push("146");
                    if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 1)) windows.Push("150");
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 2)) {
                    if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbackwindow")], 1)) windows.Push("147");
                    if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 1)) windows.Push("151");
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 3)) {
                    if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbackwindow")], 1)) windows.Push("148");
                    if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 1)) windows.Push("152");
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 4)) {
                    if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbackwindow")], 1)) windows.Push("149");
                    if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 1)) windows.Push("153");
                }
            } else if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 1)) if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 1)) {
                // Here at least one of those ids is in shaveddelete. With _top 1 nothing more is
                // added. Otherwise the back window piece follows the same shaved rule, and the
                // side piece for the _toptype is added unconditionally.
                if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbackwindow")], 1)) windows.Push("146");
                windows.Push("150");
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 2)) {
                if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbackwindow")], 1)) windows.Push("147");
                windows.Push("151");
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 3)) {
                if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbackwindow")], 1)) windows.Push("148");
                windows.Push("152");
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 4)) {
                if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbackwindow")], 1)) windows.Push("149");
                windows.Push("153");
            }
            // Bumper-kit grill piece: _bumperkit 1 adds 11 and _bumperkit 2 adds 12, but only when
            // the bumper is neither molded nor shaved.
            if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) && !RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_bumperkit")], 1)) grills.Push("11"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_bumperkit")], 2)) grills.Push("12");
            // _frontlights picks three related pieces. The light piece is frontlights + 1. The
            // bumper piece is frontlights + 6, skipped for a molded or shaved bumper. The grill
            // piece is frontlights + 13, skipped when _moldedgrill is 1. Values outside 1 to 4 use
            // the 0 row, which is 1, 6 and 13. Example: _frontlights 2 gives 3, 8 and 15.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_frontlights")], 4)) {
                grills.Push("5");
                if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) && !RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) grills.Push("10");
                if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedgrill")], 1)) grills.Push("17");
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_frontlights")], 3)) {
                grills.Push("4");
                if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) && !RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) grills.Push("9");
                if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedgrill")], 1)) grills.Push("16");
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_frontlights")], 2)) {
                grills.Push("3");
                if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) && !RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) grills.Push("8");
                if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedgrill")], 1)) grills.Push("15");
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_frontlights")], 1)) {
                grills.Push("2");
                if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) && !RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) grills.Push("7");
                if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedgrill")], 1)) grills.Push("14");
            } else {
                grills.Push("1");
                if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) && !RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) grills.Push("6");
                if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedgrill")], 1)) grills.Push("13");
            }
            // Back lights add one piece: 34 plus the _backlights value for 1 to 4, and 34 for any
            // other value.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_backlights")], 4)) grills.Push("38"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_backlights")], 3)) grills.Push("37"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_backlights")], 2)) grills.Push("36"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_backlights")], 1)) grills.Push("35"); else grills.Push("34");
            // First moulding piece: for _moulding m from 1 to 3 the id is 100 + 6*(m-1), plus 1
            // for a shaved bumper, plus 2 for a molded one, plus 3 when Globals.splitbumper is 1.
            // Each bumper upgrade must be exactly 0 or 1 and they cannot both be 1, otherwise no
            // piece is added. Globals.splitbumper comes from the most recent _material1 call.
            // Example: m 2, molded 1, split 1 gives 111.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) if (RuntimeServices.EqualityOperator(Globals.splitbumper, 1)) mouldings.Push("103"); else mouldings.Push("100"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) if (RuntimeServices.EqualityOperator(Globals.splitbumper, 1)) mouldings.Push("109"); else mouldings.Push("106"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) if (RuntimeServices.EqualityOperator(Globals.splitbumper, 1)) mouldings.Push("115"); else mouldings.Push("112"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) if (RuntimeServices.EqualityOperator(Globals.splitbumper, 1)) mouldings.Push("104"); else mouldings.Push("101"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) if (RuntimeServices.EqualityOperator(Globals.splitbumper, 1)) mouldings.Push("110"); else mouldings.Push("107"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) if (RuntimeServices.EqualityOperator(Globals.splitbumper, 1)) mouldings.Push("116"); else mouldings.Push("113"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) if (RuntimeServices.EqualityOperator(Globals.splitbumper, 1)) mouldings.Push("105"); else mouldings.Push("102"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) if (RuntimeServices.EqualityOperator(Globals.splitbumper, 1)) mouldings.Push("111"); else mouldings.Push("108"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) if (RuntimeServices.EqualityOperator(Globals.splitbumper, 1)) mouldings.Push("117"); else mouldings.Push("114");
            // Second moulding piece, using the same m and bumper offsets but in steps of 3 per
            // moulding. The base is 127 with _bumperkit 1, 136 with _bumperkit 2 and 118 for any
            // other kit value. Example: _bumperkit 1, m 3 and a shaved bumper give 127 + 6 + 1 =
            // 134.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_bumperkit")], 1)) {
                if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) mouldings.Push("127"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) mouldings.Push("130"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) mouldings.Push("133"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) mouldings.Push("128"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) mouldings.Push("131"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) mouldings.Push("134"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) mouldings.Push("129"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) mouldings.Push("132"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) mouldings.Push("135");
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_bumperkit")], 2)) {
                // Bumper kit 2 row: 136 + 3*(m-1), plus 1 for shaved or 2 for molded. Example: m 1
                // with a molded bumper gives 138.
                if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) mouldings.Push("136"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) mouldings.Push("139"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) mouldings.Push("142"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) mouldings.Push("137"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) mouldings.Push("140"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) mouldings.Push("143"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) mouldings.Push("138"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) mouldings.Push("141"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) mouldings.Push("144");
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) mouldings.Push("118"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) mouldings.Push("121"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) mouldings.Push("124"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) mouldings.Push("119"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) mouldings.Push("122"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 0) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) mouldings.Push("125"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) mouldings.Push("120"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) mouldings.Push("123"); else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 0)) mouldings.Push("126");
            // The triangles for all three lists are read before the count is lowered to three.
            var mesh = ((MeshFilter)model.GetComponent(typeof(MeshFilter))).mesh;
            var triangles1 = new System.Collections.ArrayList();
            var triangles2 = new System.Collections.ArrayList();
            var triangles3 = new System.Collections.ArrayList();
            // name becomes "material2", which gives keys like "car2-material2-145".
            name = name.ToString().Replace(RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_"), string.Empty);
            i = 0;
            // Each list is merged into its own triangle list. Ids with no carmdata entry are
            // skipped, so a list whose ids are all undefined gives an empty submesh.
            while (i < mouldings.length) {
                if (!RuntimeServices.EqualityOperator(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "-"), name), "-"), mouldings[i])], null)) triangles1.AddRange(mesh.GetTriangles(int.Parse(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "-"), name), "-"), mouldings[i])].ToString())));
                i++;
            }
            i = 0;
            while (i < grills.length) {
                if (!RuntimeServices.EqualityOperator(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "-"), name), "-"), grills[i])], null)) triangles2.AddRange(mesh.GetTriangles(int.Parse(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "-"), name), "-"), grills[i])].ToString())));
                i++;
            }
            i = 0;
            while (i < windows.length) {
                if (!RuntimeServices.EqualityOperator(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "-"), name), "-"), windows[i])], null)) triangles3.AddRange(mesh.GetTriangles(int.Parse(Globals.carmdata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "-"), name), "-"), windows[i])].ToString())));
                i++;
            }
            // The submesh order is fixed: mouldings in 0, grills in 1, windows in 2.
            mesh.subMeshCount = 3;
            mesh.SetTriangles(((int[])triangles1.ToArray(typeof(int))), 0);
            mesh.SetTriangles(((int[])triangles2.ToArray(typeof(int))), 1);
            mesh.SetTriangles(((int[])triangles3.ToArray(typeof(int))), 2);
            mouldings.Clear();
            grills.Clear();
            windows.Clear();
            triangles1.Clear();
            triangles2.Clear();
            triangles3.Clear();
        }
        // Body part (material1): a new 21-submesh layout is assembled in newMesh through
        // altermesh, removal entries are recorded in Globals.shaveddelete, and the layout is then
        // copied back onto the model's own mesh.
        if (name == RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_material1")) {
            if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Starting debug for setupmesh on ", name), " "), Time.time));
            // name becomes "material1" and is passed to every altermesh call below.
            name = name.ToString().Replace(RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_"), string.Empty);
            // oldMesh and newMesh are class members. altermesh receives both on every call and
            // returns the mesh stored back into newMesh.
            oldMesh = ((MeshFilter)model.GetComponent(typeof(MeshFilter))).mesh;
            // Raising the count to 1000 makes submesh indices up to 999 valid on oldMesh while
            // pieces are placed. The count is brought back to 21 at the end.
            oldMesh.subMeshCount = 1000;
            // newMesh is a temporary mesh that holds the layout being built. It is destroyed once
            // its submeshes have been copied into oldMesh.
            newMesh = new Mesh();
            triangles = new System.Collections.ArrayList();
            // 21 submeshes cover every submesh index passed to altermesh below, all of which lie
            // between 0 and 20.
            newMesh.subMeshCount = 21;
            // newMesh gets oldMesh's vertex array, so a triangle index valid in oldMesh refers to
            // the same vertex in newMesh.
            newMesh.vertices = oldMesh.vertices;
            debug = 0;
            if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("_shavedbackwindow ", name), " "), Time.time));
            // Entries come from Globals.cararraydata under keys of the form "car{carmodel}_{num}",
            // such as "car2_640", which use an underscore rather than the hyphen used in carmdata
            // keys. A shaved back window adds entries 640 and 641, and otherwise 642 and 643.
            // Nothing in this method clears shaveddelete, so every call keeps appending.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbackwindow")], 1)) {
                num = 640;
                Globals.shaveddelete.AddRange(Globals.cararraydata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "_"), num)]);
                num++;
                Globals.shaveddelete.AddRange(Globals.cararraydata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "_"), num)]);
            } else {
                num = 642;
                Globals.shaveddelete.AddRange(Globals.cararraydata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "_"), num)]);
                num++;
                Globals.shaveddelete.AddRange(Globals.cararraydata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "_"), num)]);
            }
            if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("shaved 1 ", name), " "), Time.time));
            // _shaved 1 selects entries 644 and 645, and _shaved 2 selects 646 and 647. Other
            // values add nothing, because the block below checks the same two values.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shaved")], 1)) num = 644; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shaved")], 2)) num = 646;
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shaved")], 1) || RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shaved")], 2)) {
                num += 0;
                Globals.shaveddelete.AddRange(Globals.cararraydata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "_"), num)]);
                num++;
                Globals.shaveddelete.AddRange(Globals.cararraydata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "_"), num)]);
            }
            // lastpiece is the offset of the last shaved-moulding entry to add. The default of 11
            // means twelve entries from the start.
            var lastpiece = 11;
            if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ShavedMouldings ", name), " "), Time.time));
            // Shaved-moulding entries are only added when the parsed _shavedmouldings value is at
            // most 5. int.Parse throws if the stored value is not numeric.
            if (int.Parse(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedmouldings")].ToString()) <= 5) {
                // For _moulding 1, 2 or 3 the block base is 648, 660 or 672. A _shavedmouldings
                // value s from 1 to 5 moves the start to base + 2s and sets lastpiece to 11 - 2s,
                // so the range always ends at base + 11. Any other s keeps the full twelve
                // entries. Example: _moulding 2 with s 3 starts at 666 with lastpiece 5, so
                // entries 666 to 671 are added.
                if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1)) if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedmouldings")], 1)) {
                    num = 650;
                    lastpiece = 9;
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedmouldings")], 2)) {
                    num = 652;
                    lastpiece = 7;
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedmouldings")], 3)) {
                    num = 654;
                    lastpiece = 5;
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedmouldings")], 4)) {
                    num = 656;
                    lastpiece = 3;
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedmouldings")], 5)) {
                    num = 658;
                    lastpiece = 1;
                } else {
                    num = 648;
                    lastpiece = 11;
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2)) if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedmouldings")], 1)) {
                    num = 662;
                    lastpiece = 9;
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedmouldings")], 2)) {
                    num = 664;
                    lastpiece = 7;
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedmouldings")], 3)) {
                    num = 666;
                    lastpiece = 5;
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedmouldings")], 4)) {
                    num = 668;
                    lastpiece = 3;
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedmouldings")], 5)) {
                    num = 670;
                    lastpiece = 1;
                } else {
                    num = 660;
                    lastpiece = 11;
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3)) if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedmouldings")], 1)) {
                    num = 674;
                    lastpiece = 9;
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedmouldings")], 2)) {
                    num = 676;
                    lastpiece = 7;
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedmouldings")], 3)) {
                    num = 678;
                    lastpiece = 5;
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedmouldings")], 4)) {
                    num = 680;
                    lastpiece = 3;
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedmouldings")], 5)) {
                    num = 682;
                    lastpiece = 1;
                } else {
                    num = 672;
                    lastpiece = 11;
                }
                // moulding keeps the starting index, because num is overwritten on every pass of
                // the loop.
                var moulding = num;
                l = 0;
                // The loop is inclusive, so lastpiece 11 adds twelve entries and lastpiece 1 adds
                // two.
                while (l <= lastpiece) {
                    num = moulding + l;
                    if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("shaved 4 ", name), " "), Time.time));
                    if (debug == 1) print(RuntimeServices.op_Addition("Adding ", Globals.cararraydata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "_"), num)]));
                    Globals.shaveddelete.AddRange(Globals.cararraydata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "_"), num)]);
                    l++;
                }
            }
            debug = 0;
            // _top 0 to 6 selects entry 694 + 2*top and the one after it. For example, _top 3 adds
            // 700 and 701.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 0)) num = 694; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 1)) num = 696; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 2)) num = 698; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 3)) num = 700; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 4)) num = 702; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 5)) num = 704; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 6)) num = 706;
            num += 0;
            Globals.shaveddelete.AddRange(Globals.cararraydata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "_"), num)]);
            num++;
            Globals.shaveddelete.AddRange(Globals.cararraydata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "_"), num)]);
            // From here on, each altermesh call passes a piece index in num and a submesh index in
            // submesh, and its result replaces newMesh. The pieces of one group sit at consecutive
            // indices, which is why num++ separates the calls.
            var submesh = 0;
            // carmodel is coerced to a string once and reused in every altermesh call.
            var carname = (string)RuntimeServices.Coerce(carmodel, typeof(string));
            // Pieces 0 and 1 go to submeshes 0 and 1 when _shavedjams is 1, and both go to submesh
            // 2 otherwise. The same two-way split repeats for the later jam pairs.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedjams")], 1)) {
                num = 0;
                submesh = 0;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 1;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            } else {
                num = 0;
                submesh = 2;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 2;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            }
            // passengertype is set to 1 only for _top 0, which is the case that skips the extra
            // top pieces further down.
            var passengertype = 0;
            if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Top ", name), " "), Time.time));
            // Top pieces start at 2 + 4*top for _top 0 to 6, for example 14 for _top 3.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 0)) {
                num = 2;
                passengertype = 1;
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 1)) num = 6; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 2)) num = 10; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 3)) num = 14; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 4)) num = 18; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 5)) num = 22; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 6)) num = 26;
            // The four consecutive top pieces go to submeshes 0, 1, 15 and 16.
            submesh = 0;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 1;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 15;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 16;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Extra pieces for top ", name), " "), Time.time));
            // Extra top pieces start at 26 + 4*top for _top 1 to 6, which is 30 to 50. _top 0 sets
            // no start because passengertype skips the block.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 1)) num = 30; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 2)) num = 34; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 3)) num = 38; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 4)) num = 42; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 5)) num = 46; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 6)) num = 50;
            if (passengertype != 1) {
                // The first two extra pieces go to submeshes 0 and 1 when the saved _top2 colour
                // equals the car colour, to 3 and 4 when it equals _top1, and to 5 and 6
                // otherwise.
                if (RuntimeServices.EqualityOperator(Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top2")], Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_carcolor")])) {
                    submesh = 0;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                    num++;
                    submesh = 1;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                } else if (RuntimeServices.EqualityOperator(Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top2")], Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top1")])) {
                    submesh = 3;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                    num++;
                    submesh = 4;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                } else {
                    submesh = 5;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                    num++;
                    submesh = 6;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                }
                // The third and fourth extra pieces go to 15 and 16 whichever colour case applied.
                num++;
                submesh = 15;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 16;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            }
            if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("moulding ", name), " "), Time.time));
            // Moulding pieces start at 54, 62 or 70 for _moulding 1, 2 or 3, which is 54 +
            // 8*(m-1). Eight consecutive pieces follow: the first four go to submeshes 19, 20, 15
            // and 16. The last four form two pairs, going to 15/16 and then 0/1 when _shavedjams
            // is 1, and all to 2 otherwise.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1)) num = 54; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2)) num = 62; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3)) num = 70;
            num += 0;
            submesh = 19;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 20;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 15;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 16;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedjams")], 1)) {
                num++;
                submesh = 15;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 16;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            } else {
                num++;
                submesh = 2;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 2;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            }
            // The seventh and eighth moulding pieces use the jam split into 0 and 1 or both into
            // 2.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedjams")], 1)) {
                num++;
                submesh = 0;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 1;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            } else {
                num++;
                submesh = 2;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 2;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            }
            if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("top ", name), " "), Time.time));
            // Top trim is placed for any _top other than 44. When the car colour differs from
            // _top1, _toptype t from 1 to 4 starts eight pieces at 78 + 8*(t-1). They go to
            // submeshes 3, 4, 0, 1, 15 and 16, followed by the jam pair.
            if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top")], 44)) if (!RuntimeServices.EqualityOperator(Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_carcolor")], Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_top1")])) {
                if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 1)) num = 78; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 2)) num = 86; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 3)) num = 94; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 4)) num = 102;
                submesh = 3;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 4;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 0;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 1;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 15;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 16;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                // The last two of the eight trim pieces follow the _shavedjams split.
                if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedjams")], 1)) {
                    num++;
                    submesh = 0;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                    num++;
                    submesh = 1;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                } else {
                    num++;
                    submesh = 2;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                    num++;
                    submesh = 2;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                }
            } else {
                // When the car colour equals _top1, the block is six pieces starting at 110 +
                // 6*(t-1). Its first two pieces are placed only if their cararraydata entry holds
                // a value outside 5 to 34.
                if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 1)) num = 110; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 2)) num = 116; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 3)) num = 122; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_toptype")], 4)) num = 128;
                // The scan walks the entry's elements and stops at the first one that is non-blank
                // and parses to below 5 or above 34. At that point, piece num is placed in submesh
                // 0 exactly once. Example: with elements "12" and "40", the second element
                // triggers the call. If every element is between 5 and 34, the piece is left out.
                // The loop bound is the length of the entry's string form, while elements are read
                // by index.
                i = 0;
                while (i < Globals.cararraydata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "_"), num)].ToString().Length) {
                    if (Globals.cararraydata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "_"), num)][i].ToString().TrimEnd().Length > 0) if (int.Parse(Globals.cararraydata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "_"), num)][i].ToString()) > 34 || int.Parse(Globals.cararraydata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "_"), num)][i].ToString()) < 5) {
                        submesh = 0;
                        newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                        break;
                    }
                    i++;
                }
                // The next piece gets the same test and, if it passes, goes to submesh 1.
                num++;
                i = 0;
                while (i < Globals.cararraydata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "_"), num)].ToString().Length) {
                    if (Globals.cararraydata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "_"), num)][i].ToString().TrimEnd().Length > 0) if (int.Parse(Globals.cararraydata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "_"), num)][i].ToString()) > 34 || int.Parse(Globals.cararraydata[RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", carmodel), "_"), num)][i].ToString()) < 5) {
                        submesh = 1;
                        newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                        break;
                    }
                    i++;
                }
                // The remaining four pieces go to 15 and 16 and then the jam pair, as in the other
                // colour case.
                num++;
                submesh = 15;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 16;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedjams")], 1)) {
                    num++;
                    submesh = 0;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                    num++;
                    submesh = 1;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                } else {
                    num++;
                    submesh = 2;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                    num++;
                    submesh = 2;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                }
            }
            if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("skirts ", name), " "), Time.time));
            // Skirt pieces start at 134 for _skirts 1, 138 for _skirts 2 and 142 for any other
            // value. Four pieces go to submeshes 0, 1, 15 and 16.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_skirts")], 1)) num = 134; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_skirts")], 2)) num = 138; else num = 142;
            submesh = 0;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 1;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 15;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 16;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("bumperkit ", name), " "), Time.time));
            // Bumper kit base: kit 1 uses 154 for molded, 162 for shaved and 146 for plain. Kit 2
            // uses 178, 186 and 170. Molded is tested first, so it wins when both bumper upgrades
            // are 1.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_bumperkit")], 1)) if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1)) num = 154; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) num = 162; else num = 146; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_bumperkit")], 2)) if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1)) num = 178; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) num = 186; else num = 170;
            if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("First bkit color for ", name), " "), Time.time));
            // The eight kit pieces from that base go to submeshes 7, 8, 9, 10, 0, 1, 15 and 16.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_bumperkit")], 1) || RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_bumperkit")], 2)) {
                submesh = 7;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 8;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("second bkit color for ", name), " "), Time.time));
                num++;
                submesh = 9;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 10;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 0;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 1;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 15;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 16;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            }
            // Without a kit (a parsed value below 1), pieces 194 and 195 go to 15 and 16. A kit
            // value above 2 places neither set.
            if (int.Parse(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_bumperkit")].ToString()) < 1) {
                num = 194;
                submesh = 15;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 16;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            }
            // Bumper moulding base for a plain bumper: 196 + 6*(m-1) with a split bumper and 214 +
            // 6*(m-1) without one.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_splitbumper")], 1)) {
                if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1)) num = 196; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2)) num = 202; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3)) num = 208;
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1)) num = 214; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2)) num = 220; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3)) num = 226;
            // Plain bumper: six pieces from the base go to submeshes 0, 1, 19, 20, 15 and 16.
            if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1) && !RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1)) {
                submesh = 0;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 1;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 19;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 20;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 15;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 16;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            } else {
                // A molded bumper replaces the base with 232 or 250 plus 6*(m-1), for split and
                // not split. A shaved bumper that is not molded uses 268 or 286 plus 6*(m-1).
                // Example: shaved, not split, _moulding 2 gives 292.
                if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1)) {
                    if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_splitbumper")], 1)) {
                        if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1)) num = 232; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2)) num = 238; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3)) num = 244;
                    } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1)) num = 250; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2)) num = 256; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3)) num = 262;
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_splitbumper")], 1)) {
                    if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1)) num = 268; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2)) num = 274; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3)) num = 280;
                } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1)) num = 286; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2)) num = 292; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3)) num = 298;
                // These six pieces use the same submesh order as the plain bumper.
                submesh = 0;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 1;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 19;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 20;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 15;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                num++;
                submesh = 16;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            }
            if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("grill for ", name), " "), Time.time));
            // Grill pieces: for _grill values 1 to 5 the block base is 304 + 52*(g-1). On a match,
            // g is set to 99, which ends the loop after one grill has been placed.
            g = 1;
            while (g <= 9) {
                if (g == 1) num = 304; else if (g == 2) num = 356; else if (g == 3) num = 408; else if (g == 4) num = 460; else if (g == 5) num = 512;
                // grillbase keeps the block start so the trailing pieces at +48 can still be found
                // after num has been offset and advanced.
                var grillbase = num + 0;
                if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_grill")], g)) {
                    // The offset inside the block is 12 for a split bumper, plus 24 for a molded
                    // grill, plus 4 for a molded bumper or else 8 for a shaved one. Example:
                    // _grill 2 with a molded grill, a shaved bumper and no split gives 356 + 32 =
                    // 388, so pieces 388 to 391 go to submeshes 0, 1, 15 and 16.
                    if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_splitbumper")], 1) && RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedgrill")], 1)) if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1)) num += 40; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) num += 44; else num += 36; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_splitbumper")], 1)) if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1)) num += 16; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) num += 20; else num += 12; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedgrill")], 1)) if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1)) num += 28; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) num += 32; else num += 24; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1)) num += 4; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1)) num += 8; else num += 0;
                    submesh = 0;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                    num++;
                    submesh = 1;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                    num++;
                    submesh = 15;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                    num++;
                    submesh = 16;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                    // In the trailing pieces, +48 and +49 belong to a molded grill, and +50 and
                    // +51 to an unmolded one.
                    num = grillbase + 48;
                    // With a molded grill, the pieces at +48 and +49 go to 0 and 1 when
                    // _shavedjams is 1, and both to 2 otherwise. Without a molded grill, num just
                    // steps to +49, so the next increments reach +50 and +51.
                    if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedgrill")], 1)) if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedjams")], 1)) {
                        num += 0;
                        submesh = 0;
                        newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                        num++;
                        submesh = 1;
                        newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                    } else {
                        num += 0;
                        submesh = 2;
                        newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                        num++;
                        submesh = 2;
                        newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                    } else num++;
                    // For an unmolded grill, +50 and +51 go to 15 and 16 when _shavedjams is 1,
                    // and both to 2 otherwise.
                    if (!RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moldedgrill")], 1)) if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_shavedjams")], 1)) {
                        num++;
                        submesh = 15;
                        newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                        num++;
                        submesh = 16;
                        newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                    } else {
                        num++;
                        submesh = 2;
                        newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                        num++;
                        submesh = 2;
                        newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                    }
                    g = 99;
                }
                g++;
            }
            // Records this car's split bumper as 1 or 0. The moulding choice in the _material2
            // branch reads this value.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_splitbumper")], 1)) Globals.splitbumper = 1; else Globals.splitbumper = 0;
            // Front light pieces start at 564 + 4*frontlights for values 1 to 4, and at 564 for
            // any other value. Four pieces go to submeshes 0, 1, 15 and 16.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_frontlights")], 4)) num = 580; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_frontlights")], 3)) num = 576; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_frontlights")], 2)) num = 572; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_frontlights")], 1)) num = 568; else num = 564;
            submesh = 0;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 1;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 15;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 16;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            // Back lights follow the same pattern from 584, so for example _backlights 2 starts at
            // 592.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_backlights")], 4)) num = 600; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_backlights")], 3)) num = 596; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_backlights")], 2)) num = 592; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_backlights")], 1)) num = 588; else num = 584;
            submesh = 0;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 1;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 15;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 16;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Visors ", name), " "), Time.time));
            // Visor pieces start at 604, 610 or 616 for _moulding 1 to 3. Six pieces go to
            // submeshes 0, 1, 19, 20, 15 and 16.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1)) num = 604; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2)) num = 610; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3)) num = 616;
            submesh = 0;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 1;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 19;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 20;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 15;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 16;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Side Lights ", name), " "), Time.time));
            // Side light pieces use the same six-submesh layout, starting at 622, 628 or 634.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 1)) num = 622; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 2)) num = 628; else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_moulding")], 3)) num = 634;
            submesh = 0;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 1;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 19;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 20;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 15;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 16;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            if (debug == 1) print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("suspension ", name), " "), Time.time));
            // _exhaust 1 places piece 684 in submesh 17, and 685 in 18 unless the saved _trim2 and
            // _suspension2 colours are equal, in which case it goes to 16. _exhaust 2 does the
            // same with 686 and 687. Any other value places no exhaust pieces.
            if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_exhaust")], 1)) {
                num = 684;
                submesh = 17;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                if (!RuntimeServices.EqualityOperator(Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_trim2")], Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_suspension2")])) {
                    num++;
                    submesh = 18;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                } else {
                    num++;
                    submesh = 16;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                }
            } else if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_exhaust")], 2)) {
                num = 686;
                submesh = 17;
                newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                if (!RuntimeServices.EqualityOperator(Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_trim2")], Globals.loaddata[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_suspension2")])) {
                    num++;
                    submesh = 18;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                } else {
                    num++;
                    submesh = 16;
                    newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                }
            }
            // Pieces 688 to 693 are placed for every car: 688 and 689 to 17 and 18, 690 and 691 to
            // 11 and 12, and 692 and 693 to 13 and 14.
            num = 688;
            submesh = 17;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 18;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num = 690;
            submesh = 11;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 12;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num = 692;
            submesh = 13;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            num++;
            submesh = 14;
            newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
            // For _grill 1 to 5 combined with _frontlights 4, piece 708 + 2*(g-1) and the next go
            // to 15 and 16. The loop stops at the first grill value that matches, even when the
            // light test fails.
            g = 1;
            while (g <= 5) {
                if (g == 1) num = 708; else if (g == 2) num = 710; else if (g == 3) num = 712; else if (g == 4) num = 714; else if (g == 5) num = 716;
                if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_grill")], g)) {
                    if (RuntimeServices.EqualityOperator(Globals.upgrades[RuntimeServices.op_Addition(RuntimeServices.op_Addition("c", number), "_frontlights")], 4)) {
                        num += 0;
                        submesh = 15;
                        newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                        num++;
                        submesh = 16;
                        newMesh = altermesh(oldMesh, newMesh, num, submesh, carname, name);
                    }
                    g = 99;
                }
                g++;
            }
            // With every piece placed, oldMesh is cut back to 21 submeshes before each one is
            // overwritten. The count has to be set first so that index 20 is valid, and lowering
            // it drops the extra submeshes added when it was raised to 1000.
            oldMesh.subMeshCount = 21;
            // Each submesh of newMesh is copied to the same index in oldMesh, so the two layouts
            // match one to one.
            oldMesh.SetTriangles(newMesh.GetTriangles(0), 0);
            oldMesh.SetTriangles(newMesh.GetTriangles(1), 1);
            oldMesh.SetTriangles(newMesh.GetTriangles(2), 2);
            oldMesh.SetTriangles(newMesh.GetTriangles(3), 3);
            oldMesh.SetTriangles(newMesh.GetTriangles(4), 4);
            oldMesh.SetTriangles(newMesh.GetTriangles(5), 5);
            oldMesh.SetTriangles(newMesh.GetTriangles(6), 6);
            oldMesh.SetTriangles(newMesh.GetTriangles(7), 7);
            oldMesh.SetTriangles(newMesh.GetTriangles(8), 8);
            oldMesh.SetTriangles(newMesh.GetTriangles(9), 9);
            oldMesh.SetTriangles(newMesh.GetTriangles(10), 10);
            oldMesh.SetTriangles(newMesh.GetTriangles(11), 11);
            oldMesh.SetTriangles(newMesh.GetTriangles(12), 12);
            oldMesh.SetTriangles(newMesh.GetTriangles(13), 13);
            oldMesh.SetTriangles(newMesh.GetTriangles(14), 14);
            oldMesh.SetTriangles(newMesh.GetTriangles(15), 15);
            oldMesh.SetTriangles(newMesh.GetTriangles(16), 16);
            oldMesh.SetTriangles(newMesh.GetTriangles(17), 17);
            oldMesh.SetTriangles(newMesh.GetTriangles(18), 18);
            oldMesh.SetTriangles(newMesh.GetTriangles(19), 19);
            oldMesh.SetTriangles(newMesh.GetTriangles(20), 20);
            ((MeshFilter)model.GetComponent(typeof(MeshFilter))).mesh = oldMesh;
            // newMesh is destroyed only after every GetTriangles copy above has been made.
            Object.Destroy(newMesh);
        }
        // Returns 1 whether or not any branch matched the name.
        return 1;
    }
}
