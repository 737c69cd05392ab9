/*
 * Moves a fixed set of scene objects (vehicles, engine and car parts, store items, food and
 * household items) to hard-coded world positions and rotations. Most moved objects also get a
 * kinematic Rigidbody so physics does not carry them off afterwards. VenntiScenario is the entry
 * point: it activates one object, then runs the two private placement passes in order. The other
 * public methods are separate steps a caller runs on its own; CloneSleep and CloneCharger copy
 * existing objects instead of moving them. Where a name matches several objects, the string
 * variable "ID" in each object's PlayMakerFSM decides which slot it gets. The class has no fields,
 * so methods share state only through the scene, and PlaceCarItemsVentti and PlaceCarPartsVentti
 * both move children 70 to 73 of CARPARTS/PartsCar.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System.Linq;

namespace CustomizableStart
{
    /// <summary>
    /// Every method looks its targets up by name, hierarchy path or child index each time it runs.
    /// The scene must already hold those objects, active and in the expected order, when a method
    /// is called. GameObject.Find and FindObjectsOfType&lt;GameObject&gt; only return active
    /// objects, and a failed single lookup makes the next member access throw a
    /// NullReferenceException.
    /// </summary>
    public class VenttiClass
    {
        /// <summary>
        /// Entry point for the scenario. It runs three steps in a fixed order: activate the save
        /// object, run the vehicle and parts pass, then run the household items pass. Nothing here
        /// catches exceptions. If any lookup in PlaceCarPartsVentti returns null or a GetChild
        /// index is out of range, the exception stops the call, and PlaceHouseStuff never runs.
        /// Objects already moved by then stay where they were put.
        /// </summary>
        public void VenntiScenario()
        {
            // The path form walks the hierarchy from CABIN down to SAVEGAME, so an object with the
            // same name under another parent is not picked. SetActive(true) runs only if the
            // lookup returned an object; a null result throws here, before any placement happens.
            GameObject.Find("CABIN/SHITHOUSE/SavePivot/SAVEGAME").SetActive(true);
            // Vehicles and parts are placed before the household items. Both passes write only
            // absolute world positions and rotations, so swapping them would give the same layout,
            // but an exception in the first pass would still stop the second.
            PlaceCarPartsVentti();
            // Places the loose yard and cabin items, and the gasoline can whose fluid values
            // PlaceCarItemsVentti sets.
            PlaceHouseStuff();
        }

        /// <summary>
        /// Adds one more copy of the bedroom Sleep object to the scene at a fixed spot. The copy
        /// keeps the source's rotation, components and children. It has no parent, so it sits at
        /// the scene root. Calling this twice leaves two copies, both named "SleepVentti", and a
        /// later GameObject.Find("SleepVentti") returns only one of them.
        /// </summary>
        public void CloneSleep()
        {
            // Instantiate copies the found object with all its children and components and leaves
            // the source where it was. If the path does not resolve, for example because the
            // source is inactive, Instantiate gets null and throws.
            GameObject newObjVentti = UnityEngine.Object.Instantiate(GameObject.Find("YARD/Building/BEDROOM1/LOD_bedroom1/Sleep"));
            // A clone starts with the same active state as its source, so this line makes sure the
            // copy is active whatever state the source had.
            newObjVentti.SetActive(true);
            // Instantiate adds "(Clone)" to the name. Renaming gives the copy a fixed name that
            // lookups elsewhere can use.
            newObjVentti.name = "SleepVentti";
            // Only the position is set. The clone has no parent, so this is both its world and its
            // local position. Its rotation stays as copied from the bedroom object.
            newObjVentti.transform.position = new Vector3(-166.55f, -3.537902f, 1022f);
        }

        /// <summary>
        /// Clones the garage battery charger, places and turns the copy, then moves and enlarges
        /// the child named TriggerCharger inside the copy. The source charger and its own trigger
        /// are not touched. Each call makes a new copy named "VenttiCharger".
        /// </summary>
        public void CloneCharger()
        {
            // Charger placement. The trigger below sits 0.0491 in x and 0.315 in z from this point
            // (-167.9491 to -167.9, and 1022.115 to 1021.8). The trigger is also 0.064 higher,
            // because its y is -3.845927 against -3.91.
            Vector3 chargerpos = new Vector3(-167.9491f, -3.910000f, 1022.115f);
            // An Euler angle of 270 on x tips the model onto its side. The 270 on y then turns it
            // a quarter turn about the world up axis.
            Quaternion chargerrot = Quaternion.Euler(270f, 270f, 0f);
            // World position for the trigger. It is applied after the parent has been moved, so it
            // is final and is not shifted by the parent's new transform.
            Vector3 triggerPos = new Vector3(-167.9f, -3.845927f, 1021.8f);
            // A uniform scale of 1.5 makes the trigger 50 percent larger on every axis, relative
            // to the charger clone it belongs to.
            Vector3 triggerScale = new Vector3(1.5f, 1.5f, 1.5f);

            // A leading slash anchors the path at the hierarchy root, so only a root object named
            // YARD with this chain of children matches.
            GameObject newObjVenttic = UnityEngine.Object.Instantiate(GameObject.Find("/YARD/Building/Garage/BatteryCharger"));
            // The clone takes over the source's active state, so this activates it whatever state
            // the source was in.
            newObjVenttic.SetActive(true);
            newObjVenttic.name = "VenttiCharger";
            // Position and rotation are set before the trigger is edited. Once the trigger has a
            // world position, later moves of the parent would carry the trigger along with it.
            newObjVenttic.transform.position = chargerpos;
            newObjVenttic.transform.rotation = chargerrot;
            // Transform.Find with a plain name checks only the direct children of the clone. If
            // the child is nested deeper or named differently, trig is null and the next line
            // throws, after the charger has already been placed.
            Transform trig = newObjVenttic.transform.Find("TriggerCharger");
            // Setting position, not localPosition, puts the trigger at the exact world point even
            // though its parent was just rotated.
            trig.position = triggerPos;
            // localScale is relative to the parent, so the charger clone's own scale is multiplied
            // in as well.
            trig.localScale = triggerScale;
        }

        /// <summary>
        /// Moves the one object at ITEMS/parts magazine(itemx) to a fixed spot and yaw.
        /// TpMagazineHome moves the same object to a second spot. Its Rigidbody is left as it is,
        /// so if that body is not kinematic the object can still fall or be pushed after the move.
        /// </summary>
        public void TpMagazineVentti()
        {
            Vector3 magazinepos = new Vector3(-166.65f, -3.237f, 1019.634f);
            // Only the y angle is non-zero, so the object stays upright and is turned 330 degrees,
            // which is 30 degrees the other way.
            Quaternion magazinerot = Quaternion.Euler(0f, 330f, 0f);
            // The path requires the object to be an active child of ITEMS; if it is not, this
            // returns null and the next line throws.
            GameObject magazine = GameObject.Find("ITEMS/parts magazine(itemx)");
            magazine.transform.position = magazinepos;
            magazine.transform.rotation = magazinerot;
        }

        /// <summary>
        /// Counterpart of TpMagazineVentti. It writes the same object's position and rotation with
        /// another pair of values, and leaves the physics state untouched.
        /// </summary>
        public void TpMagazineHome()
        {
            Vector3 magazinepos = new Vector3(-14.7511f, 0.4261f, 0.1069012f);
            // The x and z angles are of the order of 0.00001 degrees. In practice this is a pure
            // turn of about 278.43 degrees about the up axis.
            Quaternion magazinerot = Quaternion.Euler(0.00001584957f, 278.4277f, 0.00001205526f);
            GameObject magazine = GameObject.Find("ITEMS/parts magazine(itemx)");
            magazine.transform.position = magazinepos;
            magazine.transform.rotation = magazinerot;
        }

        /// <summary>
        /// Puts every active object whose name contains "potato chips(itemx)" into a slot chosen by
        /// its FSM "ID". Slots 1 to 6 form a two by three grid; slot 7 is a separate point. Every
        /// matched object is made kinematic, even one whose ID matches no slot.
        /// </summary>
        public void PlaceFoodVentti()
        {
            // Grid: slots 1 to 3 share x = -163.59 and slots 4 to 6 share x = -163.365, so the
            // columns are 0.225 apart. Within each column z steps down 0.14 (1022.32, 1022.18,
            // 1022.04). All six slots share the same height.
            Vector3 potato1 = new Vector3(-163.59f, -3.117949f, 1022.32f);
            Vector3 potato2 = new Vector3(-163.59f, -3.117949f, 1022.18f);
            Vector3 potato3 = new Vector3(-163.59f, -3.117949f, 1022.04f);
            Vector3 potato4 = new Vector3(-163.365f, -3.117949f, 1022.32f);
            Vector3 potato5 = new Vector3(-163.365f, -3.117949f, 1022.18f);
            Vector3 potato6 = new Vector3(-163.365f, -3.117949f, 1022.04f);
            // This slot has its own coordinates, far from the grid, and gets no rotation in the
            // loop below.
            Vector3 potato7 = new Vector3(4f, -9.2f, 400f);
            // An Euler x of 270 tips each package onto its side. The same rotation is used for
            // slots 1 to 6.
            Quaternion potatorot = Quaternion.Euler(270f, 0f, 00f);

            // FindObjectsOfType<GameObject> returns every active GameObject in the loaded scenes,
            // and Contains keeps any name with the text anywhere in it. So "potato
            // chips(itemx)(Clone)" also matches. This scans the whole scene once per call. ToArray
            // copies the matches, and the loop then works on that fixed list. With no matches the
            // loop runs zero times and nothing happens.
            var potatos = UnityEngine.Object.FindObjectsOfType<GameObject>().Where(go => go.name.Contains("potato chips(itemx)")).ToArray();
            foreach (GameObject potchip in potatos)
            {
                // Freezing comes before the ID test, so an object whose ID is not one of the seven
                // listed is still frozen in place where it stood. If a matched object has no
                // Rigidbody, GetComponent returns null and this line throws, and the objects after
                // it in the array are skipped.
                potchip.GetComponent<Rigidbody>().isKinematic = true;
                // GetComponentInChildren checks the object itself first, then its children, and
                // returns the first PlayMakerFSM it finds. Only that one FSM's "ID" variable is
                // read. If no FSM exists the call returns null and this line throws.
                var _id = potchip.GetComponentInChildren<PlayMakerFSM>().FsmVariables.GetFsmString("ID").Value;
                // The checks are separate ifs, not else-ifs. A given ID equals at most one
                // literal, so at most one branch runs. Two objects carrying the same ID would both
                // be put in the same slot.
                if (_id == "potatochips1")
                {
                    potchip.transform.position = potato1;
                    potchip.transform.rotation = potatorot;
                }
                if (_id == "potatochips2")
                {
                    potchip.transform.position = potato2;
                    potchip.transform.rotation = potatorot;
                }
                if (_id == "potatochips3")
                {
                    potchip.transform.position = potato3;
                    potchip.transform.rotation = potatorot;
                }
                if (_id == "potatochips4")
                {
                    potchip.transform.position = potato4;
                    potchip.transform.rotation = potatorot;
                }
                if (_id == "potatochips5")
                {
                    potchip.transform.position = potato5;
                    potchip.transform.rotation = potatorot;
                }
                if (_id == "potatochips6")
                {
                    potchip.transform.position = potato6;
                    potchip.transform.rotation = potatorot;
                }
                // For slot 7 only the position is written. The object keeps whatever rotation it
                // had, unlike slots 1 to 6, which all get potatorot.
                if (_id == "potatochips7")
                {
                    potchip.transform.position = potato7;
                }
            }                       
        }

        /// <summary>
        /// Places several groups of small items, then five single items. Each group uses the same
        /// pattern as PlaceFoodVentti: scan by name substring, freeze, then pick a slot by FSM
        /// "ID". The grouped loops do nothing when no names match. The single items are found with
        /// GameObject.Find, and any missing one throws, which leaves the single items after it
        /// unplaced.
        /// </summary>
        public void PlaceMixItemsVentti()
        {
            // The two battery slots differ by 0.054 in z (1019.075 minus 1019.021) and by about
            // 0.005 in x, so the two boxes sit side by side.
            Vector3 batt1 = new Vector3(-166.5576f, -3.204488f, 1019.021f);
            Vector3 batt2 = new Vector3(-166.5524f, -3.204486f, 1019.075f);
            // Same angles as the lantern in PlaceCottageVentti (270, 88, 0), so those objects face
            // the same way.
            Quaternion batterot = Quaternion.Euler(270f, 88f, 0f);

            // The filter looks for "(Clone)" in the name, the suffix Instantiate adds. So only
            // copies made at runtime match, not an object named without that suffix.
            var batterys = UnityEngine.Object.FindObjectsOfType<GameObject>().Where(go => go.name.Contains("r20 battery box(Clone)")).ToArray();
            foreach (GameObject battery in batterys)
            {
                // The box is frozen before its ID is read, so boxes with other IDs are also frozen
                // where they lie.
                battery.GetComponent<Rigidbody>().isKinematic = true;
                var _id = battery.GetComponentInChildren<PlayMakerFSM>().FsmVariables.GetFsmString("ID").Value;
                // Only IDs ending in 1 and 2 are handled. A third box would be frozen in place but
                // not moved.
                if (_id == "r20 battery box1")
                {
                    battery.transform.position = batt1;
                    battery.transform.rotation = batterot;
                }
                if (_id == "r20 battery box2")
                {
                    battery.transform.position = batt2;
                    battery.transform.rotation = batterot;
                }
            }

            // Three spray slots step about 0.048 to 0.049 in x (-163.7671, -163.8157, -163.8636).
            // Their y and z barely change.
            Vector3 mospra1 = new Vector3(-163.7671f, -3.218163f, 1022.299f);
            Vector3 mospra2 = new Vector3(-163.8157f, -3.218164f, 1022.302f);
            Vector3 mospra3 = new Vector3(-163.8636f, -3.218166f, 1022.308f);
            Quaternion mosprarot = Quaternion.Euler(270f, 10f, 0f);

            // A substring match, so any active object whose name contains "mosquito spray(itemx)"
            // is included.
            var mosprays = UnityEngine.Object.FindObjectsOfType<GameObject>().Where(go => go.name.Contains("mosquito spray(itemx)")).ToArray();
            foreach (GameObject mspray in mosprays)
            {
                mspray.GetComponent<Rigidbody>().isKinematic = true;
                // Same FSM lookup as the other groups. An object with no PlayMakerFSM in its
                // hierarchy throws here, and the groups after this loop do not run.
                var _id = mspray.GetComponentInChildren<PlayMakerFSM>().FsmVariables.GetFsmString("ID").Value;
                if (_id == "mosquitospray1")
                {
                    mspray.transform.position = mospra1;
                    mspray.transform.rotation = mosprarot;
                }
                if (_id == "mosquitospray2")
                {
                    mspray.transform.position = mospra2;
                    mspray.transform.rotation = mosprarot;
                }
                if (_id == "mosquitospray3")
                {
                    mspray.transform.position = mospra3;
                    mspray.transform.rotation = mosprarot;
                }
            }

            // Sugar grid: two columns at x -163.3 and -163.42 (0.12 apart) and three rows at z
            // 1022.36, 1022.27 and 1022.18 (0.09 apart). The shared y of about -2.087 is roughly
            // 1.03 higher than the chip slots at -3.118.
            Vector3 sugar1 = new Vector3(-163.3f, -2.086507f, 1022.36f);
            Vector3 sugar2 = new Vector3(-163.3f, -2.086507f, 1022.27f);
            Vector3 sugar3 = new Vector3(-163.3f, -2.086507f, 1022.18f);
            Vector3 sugar4 = new Vector3(-163.42f, -2.086507f, 1022.36f);
            Vector3 sugar5 = new Vector3(-163.42f, -2.086507f, 1022.27f);
            Vector3 sugar6 = new Vector3(-163.42f, -2.086507f, 1022.18f);
            Quaternion sugarrot = Quaternion.Euler(270f, 0f, 0f);

            // "sugar(itemx)" is matched as a substring, so any active name containing that text is
            // included.
            var sugars = UnityEngine.Object.FindObjectsOfType<GameObject>().Where(go => go.name.Contains("sugar(itemx)")).ToArray();
            foreach (GameObject sugar in sugars)
            {
                sugar.GetComponent<Rigidbody>().isKinematic = true;
                var _id = sugar.GetComponentInChildren<PlayMakerFSM>().FsmVariables.GetFsmString("ID").Value;
                // The IDs run from sugar1 to sugar6 and map one to one onto the six grid slots
                // above.
                if (_id == "sugar1")
                {
                    sugar.transform.position = sugar1;
                    sugar.transform.rotation = sugarrot;
                }
                if (_id == "sugar2")
                {
                    sugar.transform.position = sugar2;
                    sugar.transform.rotation = sugarrot;
                }
                if (_id == "sugar3")
                {
                    sugar.transform.position = sugar3;
                    sugar.transform.rotation = sugarrot;
                }
                if (_id == "sugar4")
                {
                    sugar.transform.position = sugar4;
                    sugar.transform.rotation = sugarrot;
                }
                if (_id == "sugar5")
                {
                    sugar.transform.position = sugar5;
                    sugar.transform.rotation = sugarrot;
                }
                if (_id == "sugar6")
                {
                    sugar.transform.position = sugar6;
                    sugar.transform.rotation = sugarrot;
                }
            }

            // Juice grid: columns at x -164.17 and -164.05 (0.12 apart) and rows at z 1022.293,
            // 1022.188 and 1022.083 (0.105 apart). The shared y is -3.161786.
            Vector3 juice1 = new Vector3(-164.17f, -3.161786f, 1022.293f);
            Vector3 juice2 = new Vector3(-164.17f, -3.161786f, 1022.188f);
            Vector3 juice3 = new Vector3(-164.17f, -3.161786f, 1022.083f);
            Vector3 juice4 = new Vector3(-164.05f, -3.161786f, 1022.293f);
            Vector3 juice5 = new Vector3(-164.05f, -3.161786f, 1022.188f);
            Vector3 juice6 = new Vector3(-164.05f, -3.161786f, 1022.083f);
            Quaternion juicerot = Quaternion.Euler(270f, 90f, 0f);

            // The name filter is "juice(itemx)", but the IDs checked below are "juiceconcentrate"
            // followed by 1 to 6. A matched object whose ID is outside that set is frozen but not
            // moved.
            var juices = UnityEngine.Object.FindObjectsOfType<GameObject>().Where(go => go.name.Contains("juice(itemx)")).ToArray();
            foreach (GameObject juic in juices)
            {
                juic.GetComponent<Rigidbody>().isKinematic = true;
                var _id = juic.GetComponentInChildren<PlayMakerFSM>().FsmVariables.GetFsmString("ID").Value;
                if (_id == "juiceconcentrate1")
                {
                    juic.transform.position = juice1;
                    juic.transform.rotation = juicerot;
                }
                if (_id == "juiceconcentrate2")
                {
                    juic.transform.position = juice2;
                    juic.transform.rotation = juicerot;
                }
                if (_id == "juiceconcentrate3")
                {
                    juic.transform.position = juice3;
                    juic.transform.rotation = juicerot;
                }
                if (_id == "juiceconcentrate4")
                {
                    juic.transform.position = juice4;
                    juic.transform.rotation = juicerot;
                }
                if (_id == "juiceconcentrate5")
                {
                    juic.transform.position = juice5;
                    juic.transform.rotation = juicerot;
                }
                if (_id == "juiceconcentrate6")
                {
                    juic.transform.position = juice6;
                    juic.transform.rotation = juicerot;
                }
            }

            // From here on each item is a single lookup by bare name. GameObject.Find returns one
            // active object with that name. If several share the name, only one of them is placed
            // and which one is not set by this code.
            Vector3 hiivapos = new Vector3(-163.547f, -2.104746f, 1022.123f);
            Quaternion hiivarot = Quaternion.Euler(270f, 0f, 0f);
            GameObject hiiva = GameObject.Find("yeast(itemx)");
            // Each single item is made kinematic before it is moved, so it does not drop from the
            // new spot once physics runs again.
            hiiva.GetComponent<Rigidbody>().isKinematic = true;
            hiiva.transform.position = hiivapos;
            hiiva.transform.rotation = hiivarot;

            // Its y of about -2.08 is close to the sugar row height, so this item sits with that
            // group rather than with the lower items.
            Vector3 kahvipos = new Vector3(-163.77f, -2.079748f, 1022.14f);
            Quaternion kahvirot = Quaternion.Euler(270f, 270f, 0f);
            GameObject kahvi = GameObject.Find("ground coffee(itemx)");
            kahvi.GetComponent<Rigidbody>().isKinematic = true;
            kahvi.transform.position = kahvipos;
            kahvi.transform.rotation = kahvirot;

            Vector3 cpos = new Vector3(-163.8781f, -3.262348f, 1021.983f);
            // This item has a non-zero tilt on all three axes, unlike most items in this method,
            // which use x = 270 and one yaw.
            Quaternion crot = Quaternion.Euler(-4f, 19.53782f, 90.00002f);
            GameObject c = GameObject.Find("cigarettes(itemx)");
            c.GetComponent<Rigidbody>().isKinematic = true;
            c.transform.position = cpos;
            c.transform.rotation = crot;

            // The fuse package and the charcoal get a position only. Their rotation is kept. Both
            // points lie near x -135.8, z 1043, away from the cluster around x -163 to -167 used
            // above.
            Vector3 fusepos = new Vector3(-135.8751f, -2.817117f, 1043.078f);
            // Another "(Clone)" name, so only a runtime copy with exactly this name is found.
            GameObject fusePackage = GameObject.Find("fuse package(Clone)");
            fusePackage.GetComponent<Rigidbody>().isKinematic = true;
            fusePackage.transform.position = fusepos;

            Vector3 charcoalpos = new Vector3(-135.7995f, -2.813831f, 1042.553f);
            // Charcoal goes 0.525 from the fuse package along z (1043.078 to 1042.553), at almost
            // the same height.
            GameObject charcoal = GameObject.Find("grill charcoal(itemx)");
            charcoal.GetComponent<Rigidbody>().isKinematic = true;
            charcoal.transform.position = charcoalpos;
        }

        /// <summary>
        /// Finds seven single items by name. Each one is made kinematic, then given a fixed
        /// position and rotation. There is no ID logic, so if several objects share a name only one
        /// is moved. A missing item throws and stops the rest of the method.
        /// </summary>
        public void PlaceCottageVentti()
        {
            Vector3 b = new Vector3(-165.1939f, -3.76587f, 1021.95f);
            Quaternion br = Quaternion.Euler(270f, 65f, 0f);
            // The bucket is looked up by path under ITEMS. The lid and the later items use bare
            // names and are found anywhere in the scene.
            GameObject bucket = GameObject.Find("ITEMS/bucket(itemx)");
            bucket.GetComponent<Rigidbody>().isKinematic = true;
            bucket.transform.position = b;
            bucket.transform.rotation = br;

            Vector3 bl = new Vector3(-164.95f, -3.805938f, 1021.828f);
            // The lid is tipped about 342 degrees on x and 90 on z, so it rests on its edge rather
            // than lying flat like the bucket.
            Quaternion blr = Quaternion.Euler(342.4653f, 114f, 90f);
            GameObject bucketlid = GameObject.Find("bucket lid(itemx)");
            bucketlid.GetComponent<Rigidbody>().isKinematic = true;
            bucketlid.transform.position = bl;
            bucketlid.transform.rotation = blr;

            // This spot is within a few centimetres of the coffee cup and the cigarettes placed by
            // PlaceMixItemsVentti.
            Vector3 cam = new Vector3(-163.8733f, -3.238303f, 1022.213f);
            Quaternion camr = Quaternion.Euler(270f, 110f, 0f);
            GameObject kamera = GameObject.Find("camera(itemx)");
            kamera.GetComponent<Rigidbody>().isKinematic = true;
            kamera.transform.position = cam;
            kamera.transform.rotation = camr;

            // The pan sits 0.244 from the bucket lid in x and about 0.79 higher, so it is on a
            // raised surface above the lid.
            Vector3 pan = new Vector3(-164.55f, -3.014032f, 1021.8f);
            Quaternion panr = Quaternion.Euler(270f, 310f, 0f);
            GameObject makeri = GameObject.Find("coffee pan(itemx)");
            makeri.GetComponent<Rigidbody>().isKinematic = true;
            makeri.transform.position = pan;
            makeri.transform.rotation = panr;

            Vector3 mug = new Vector3(-163.77f, -3.231292f, 1022.07f);
            Quaternion mugr = Quaternion.Euler(270f, 30f, 0f);
            GameObject kuppi = GameObject.Find("coffee cup(itemx)");
            kuppi.GetComponent<Rigidbody>().isKinematic = true;
            kuppi.transform.position = mug;
            kuppi.transform.rotation = mugr;

            // Same rotation as the battery boxes and about 0.18 from them in x, so the lantern
            // lines up beside them.
            Vector3 lant = new Vector3(-166.38f, -3.084448f, 1019.1f);
            Quaternion lantr = Quaternion.Euler(270f, 88f, 0f);
            GameObject lantern = GameObject.Find("lantern(itemx)");
            lantern.GetComponent<Rigidbody>().isKinematic = true;
            lantern.transform.position = lant;
            lantern.transform.rotation = lantr;

            // The trap's z of 1008.55 is about 13 away from the other cottage items near z 1022,
            // so it is placed apart from them.
            Vector3 trap = new Vector3(-164.12f, -3.111049f, 1008.55f);
            // A roll of 80 degrees on z lays the trap mostly on its side.
            Quaternion trapr = Quaternion.Euler(0f, 349.1772f, 80f);
            GameObject paula = GameObject.Find("fish trap(itemx)");
            paula.GetComponent<Rigidbody>().isKinematic = true;
            paula.transform.position = trap;
            paula.transform.rotation = trapr;
        }

        /// <summary>
        /// Places car care items in a fixed order: brake fluids and bulb boxes by ID, then six
        /// single store items, then four PartsCar children by index. Last, it writes the gasoline
        /// can's FSM fluid values. A null lookup in any region throws and skips every region after
        /// it.
        /// </summary>
        public void PlaceCarItemsVentti()
        {
            #region BrakeBottle

            // Same scan-and-filter pattern as the food groups. The arrays g and b hold every
            // active object whose name contains the text.
            var g = UnityEngine.Object.FindObjectsOfType<GameObject>().Where(go => go.name.Contains("brake fluid(itemx)")).ToArray();
            foreach (GameObject gh in g)
            {
                // These vectors are built inside the loop, so they are rebuilt on every pass with
                // the same values. Unlike the other groups, each of the three slots has its own
                // rotation.
                Vector3 brk1 = new Vector3(-171.5166f, -3.337778f, 1042.5f);
                Quaternion brkr1 = Quaternion.Euler(350.857f, 290.6882f, 181.6579f);
                Vector3 brk2 = new Vector3(-171.4832f, -3.348226f, 1042.409f);
                Quaternion brkr2 = Quaternion.Euler(350.9897f, 291.3107f, 0.09154171f);
                Vector3 brk3 = new Vector3(-171.5479f, -3.358737f, 1042.005f);
                Quaternion brkr3 = Quaternion.Euler(356.3436f, 335.8458f, 173.6294f);

                // Frozen before the ID test, so a bottle with an ID other than brakefluid1 to
                // brakefluid3 stays frozen where it was.
                gh.GetComponent<Rigidbody>().isKinematic = true;
                var _id = gh.GetComponentInChildren<PlayMakerFSM>().FsmVariables.GetFsmString("ID").Value;
                // At most one of the three branches matches any one ID.
                if (_id == "brakefluid1")
                {
                    gh.transform.position = brk1;
                    gh.transform.rotation = brkr1;
                }
                if (_id == "brakefluid2")
                {
                    gh.transform.position = brk2;
                    gh.transform.rotation = brkr2;
                }
                if (_id == "brakefluid3")
                {
                    gh.transform.position = brk3;
                    gh.transform.rotation = brkr3;
                }
            }

            #endregion

            #region LightBulbBox
            // Matches any active name containing "car light bulb box(Clone)", so only runtime
            // copies are found.
            var b = UnityEngine.Object.FindObjectsOfType<GameObject>().Where(go => go.name.Contains("car light bulb box(Clone)")).ToArray();
            foreach (var box in b)
            {
                Vector3 lbb1 = new Vector3(-171.6163f, -3.307813f, 1042.552f);
                // lbb1r and lbb2r hold the same angles. The two boxes differ only in position:
                // 0.42 apart in x and 0.105 in z.
                Quaternion lbb1r = Quaternion.Euler(2.56f, 242.56f, 270f);
                Vector3 lbb2 = new Vector3(-171.1937f, -3.38233f, 1042.447f);
                Quaternion lbb2r = Quaternion.Euler(2.56f, 242.56f, 270f);

                box.GetComponent<Rigidbody>().isKinematic = true;
                var _id = box.GetComponentInChildren<PlayMakerFSM>().FsmVariables.GetFsmString("ID").Value;
                // The ID text contains spaces ("light bulb box1"), so it must match exactly,
                // spaces included.
                if (_id == "light bulb box1")
                {
                    box.transform.position = lbb1;
                    box.transform.rotation = lbb1r;
                }
                if (_id == "light bulb box2")
                {
                    box.transform.position = lbb2;
                    box.transform.rotation = lbb2r;
                }
            }
            #endregion

            #region RatkaItems

            //alternator belt - RAIHIN HIHNA
            Vector3 h = new Vector3(-171.136f, -3.397324f, 1042.252f);
            // The Euler z of 90 lays the belt on its side, with the y angle setting its heading.
            Quaternion hr = Quaternion.Euler(0f, 110.066f, 90.00191f);
            // A "(Clone)" name again, so only a runtime copy with that exact name is found.
            GameObject h1 = GameObject.Find("alternator belt(Clone)");
            h1.GetComponent<Rigidbody>().isKinematic = true;
            h1.transform.position = h;
            h1.transform.rotation = hr;

            //battery - AKKU
            Vector3 akku = new Vector3(-171.7591f, -3.310494f, 1041.791f);
            // Angles on all three axes give this item a compound tilt rather than a simple
            // lay-flat pose.
            Quaternion akur = Quaternion.Euler(279.2848f, 111.8921f, 33.5121f);
            // This path only matches a battery(Clone) under STORE/SpawnItemStore, so a battery
            // copy elsewhere in the hierarchy is not picked.
            GameObject akku1 = GameObject.Find("STORE/SpawnItemStore/battery(Clone)");
            akku1.GetComponent<Rigidbody>().isKinematic = true;
            akku1.transform.position = akku;
            akku1.transform.rotation = akur;

            //motor oil - MOOTTORIOLJY
            Vector3 oil = new Vector3(-171.332f, -3.349926f, 1042.045f);
            // A z angle of about 268 lays the item on its side, turned the other way from the
            // 90-degree z of the belt.
            Quaternion oilr = Quaternion.Euler(359.9828f, 346.4635f, 268.3954f);
            GameObject oil1 = GameObject.Find("motor oil(itemx)");
            oil1.GetComponent<Rigidbody>().isKinematic = true;
            oil1.transform.position = oil;
            oil1.transform.rotation = oilr;

            //spark plug box - SYTYTYSTULPPARASETTI
            Vector3 spark = new Vector3(-171.407f, -3.303539f, 1042.523f);
            // The spark plug box is almost level (z 356.8 degrees) and is turned about 197 degrees
            // on y.
            Quaternion sparkr = Quaternion.Euler(0f, 196.7263f, 356.8249f);
            GameObject spark1 = GameObject.Find("spark plug box(Clone)");
            spark1.GetComponent<Rigidbody>().isKinematic = true;
            spark1.transform.position = spark;
            spark1.transform.rotation = sparkr;

            //oil filter - OLJYSUODATIN
            Vector3 ol = new Vector3(-171.2206f, -3.351388f, 1042.288f);
            // An x of 360 is the same as 0, so only the y and z angles shape this pose.
            Quaternion olr = Quaternion.Euler(360f, 139.3996f, 269.1618f);
            // The leading slash restricts the match to a root-level object named "oil
            // filter(Clone)".
            GameObject ol1 = GameObject.Find("/oil filter(Clone)");
            ol1.GetComponent<Rigidbody>().isKinematic = true;
            ol1.transform.position = ol;
            ol1.transform.rotation = olr;
            
            //jäähdytinneste - JAAHDYTINNESTEPULLO
            Vector3 coolant = new Vector3(-170.8602f, -3.172328f, 1042.146f);
            // Standing pose like most containers here: x = 270 with a yaw of 112.5 degrees.
            Quaternion coolantr = Quaternion.Euler(270f, 112.5f, 0f);
            // Found by full path under the store spawn parent, like the battery above.
            GameObject coolant1 = GameObject.Find("STORE/SpawnItemStore/coolant(itemx)");
            coolant1.GetComponent<Rigidbody>().isKinematic = true;
            coolant1.transform.position = coolant;
            coolant1.transform.rotation = coolantr;

            #endregion

            #region CarParts

            // Four rim spots on a slanted line: from wr1 to wr4, x rises by 0.271, 0.236 and
            // 0.221, and z by 0.530, 0.543 and 0.551. All four share the rotation wrr.
            Vector3 wr1 = new Vector3(-177.0784f, -4.038170f, 1021.925f);
            Quaternion wrr = Quaternion.Euler(34.26979f, 190.9727f, 154.7638f);
            Vector3 wr2 = new Vector3(-176.8078f, -4.050482f, 1022.455f);
            Vector3 wr3 = new Vector3(-176.5714f, -4.031278f, 1022.998f);
            Vector3 wr4 = new Vector3(-176.3500f, -4.006879f, 1023.549f);

            // Rims are chosen by child position, not by name or ID. If CARPARTS/PartsCar has fewer
            // than 74 children or a different order, GetChild throws or picks the wrong object.
            GameObject parent2 = GameObject.Find("CARPARTS/PartsCar");
            // PlaceCarPartsVentti puts these same four children, 70 to 73, at points near (1373,
            // 12, 796) and makes them kinematic. Whichever method runs last decides where they end
            // up. This method does not change their isKinematic flag.
            Transform wheelrim1 = parent2.transform.GetChild(70);
            wheelrim1.position = wr1;
            wheelrim1.rotation = wrr;
            Transform wheelrim2 = parent2.transform.GetChild(71);
            wheelrim2.position = wr2;
            wheelrim2.rotation = wrr;
            Transform wheelrim3 = parent2.transform.GetChild(72);
            wheelrim3.position = wr3;
            wheelrim3.rotation = wrr;
            Transform wheelrim4 = parent2.transform.GetChild(73);
            wheelrim4.position = wr4;
            wheelrim4.rotation = wrr;

            #endregion

            #region Gasoline

            //20 litt gasoline - BENSA
            GameObject gasolineTrigger = GameObject.Find("gasoline(itemx)/FluidTrigger");
            // GetComponentInChildren returns the first PlayMakerFSM on FluidTrigger or below it.
            // "Fluid" is set to 20 on that FSM. Each of the two lines runs the lookup again and
            // gets the same FSM. The gasoline(itemx) object this trigger belongs to is placed in
            // PlaceHouseStuff.
            gasolineTrigger.GetComponentInChildren<PlayMakerFSM>().Fsm.Variables.GetFsmFloat("Fluid").Value = 20f;
            // "Mass" is set to the same 20 as "Fluid". The FSM itself decides what these values do
            // when it runs next.
            gasolineTrigger.GetComponentInChildren<PlayMakerFSM>().Fsm.Variables.GetFsmFloat("Mass").Value = 20f;

            #endregion


        }

        /// <summary>
        /// Places the vehicles, engine parts and car parts by writing fixed world transforms. It
        /// works in three passes: named vehicles and loose items first, then children 0 to 38 of
        /// CARPARTS/PartsMotor, then children 0 to 74 of CARPARTS/PartsCar. Each indexed child has
        /// its position set, then its rotation, then its Rigidbody made kinematic. Every statement
        /// calls GameObject.Find again, and the result depends on the parents holding at least 39
        /// and 75 children in a fixed order.
        /// </summary>
        private void PlaceCarPartsVentti()
        {            
            // The parentheses and numbers are part of the object names and must match exactly. The
            // vehicles and the wiring and lights items here get a position and rotation only, so
            // their Rigidbodies, if any, keep simulating.
            GameObject.Find("RCO_RUSCKO12(270)").transform.position = new Vector3(-186.5319f, -3.706699f, 1026.654f); 
            GameObject.Find("RCO_RUSCKO12(270)").transform.rotation = Quaternion.Euler(0.1351544f, 27.28689f, 358.0524f); 
            // The body is set level (x and z of 0), and only its heading is chosen.
            GameObject.Find("SATSUMA(557kg, 248)").transform.position = new Vector3(-169.967f, -3.108949f, 1040.645f); 
            GameObject.Find("SATSUMA(557kg, 248)").transform.rotation = Quaternion.Euler(0f, 285.0008f, 0f); 
            // This name ends in "(Clone)", so only a runtime copy is found.
            GameObject.Find("JONNEZ ES(Clone)").transform.position = new Vector3(-167.6365f, -3.169965f, 1042.172f); 
            GameObject.Find("JONNEZ ES(Clone)").transform.rotation = Quaternion.Euler(359.981f, 116.4268f, 14.8634f); 
            // "wiring mess(itemx)" and "xmas lights(Clone)" are single lookups; if either is
            // missing, every indexed part below stays where it was.
            GameObject.Find("wiring mess(itemx)").transform.position = new Vector3(-171.647f, -3.372392f, 1041.951f); 
            GameObject.Find("wiring mess(itemx)").transform.rotation = Quaternion.Euler(279.3351f, 111.9989f, 346.5134f); 
            GameObject.Find("xmas lights(Clone)").transform.position = new Vector3(-171.8464f, -3.158684f, 1042.6f); 
            GameObject.Find("xmas lights(Clone)").transform.rotation = Quaternion.Euler(0f, 198.2158f, 75.40598f); 
            // Engine parts are chosen by index under PartsMotor. Moving child 0 writes the world
            // transform straight away, with no physics step between the position and rotation
            // writes.
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(0).position = new Vector3(-171.7154f, -3.329219f, 1042.123f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(0).rotation = Quaternion.Euler(358.004f, 9.888908f, 260.747f);
            // Freezing comes after the move, so the body starts still at its new transform. A
            // non-kinematic body would keep falling or sliding from this point once physics ran.
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(0).GetComponent<Rigidbody>().isKinematic = true;
            // Each of the following indices repeats the same three writes with its own
            // coordinates. Changing the child order under PartsMotor changes which part lands
            // where.
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(1).position = new Vector3(-168.5694f, -3.360407f, 1041.444f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(1).rotation = Quaternion.Euler(44.27962f, 166.5484f, 0.1174388f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(1).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(2).position = new Vector3(-172.1509f, -3.393921f, 1040.017f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(2).rotation = Quaternion.Euler(274.5857f, 232.06f, 150.2104f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(2).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(3).position = new Vector3(-167.8797f, -3.393251f, 1041.361f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(3).rotation = Quaternion.Euler(359.989f, 226.9985f, 84.64765f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(3).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(4).position = new Vector3(-168.732f, -3.394374f, 1041.647f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(4).rotation = Quaternion.Euler(270f, 197.3673f, 0f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(4).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(5).position = new Vector3(-170.8717f, -3.352247f, 1039.819f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(5).rotation = Quaternion.Euler(270f, 183.3172f, 0f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(5).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(6).position = new Vector3(-167.592f, -3.385132f, 1041.031f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(6).rotation = Quaternion.Euler(359.9975f, 177.7067f, 89.99538f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(6).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(7).position = new Vector3(-167.5093f, -3.416785f, 1041.256f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(7).rotation = Quaternion.Euler(0.001666139f, 7.443192f, 270.005f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(7).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(8).position = new Vector3(-167.7357f, -3.411414f, 1041.324f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(8).rotation = Quaternion.Euler(0.01252657f, 334.6378f, 269.9228f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(8).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(9).position = new Vector3(-167.6563f, -3.390176f, 1041.202f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(9).rotation = Quaternion.Euler(0.002863557f, 352.455f, 270.0043f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(9).GetComponent<Rigidbody>().isKinematic = true;
            // A rotation of nearly zero on x and z keeps this part upright, turned about 17
            // degrees on y.
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(10).position = new Vector3(-169.2089f, -3.377369f, 1041.751f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(10).rotation = Quaternion.Euler(0.001930323f, 17.06639f, 0.0003147107f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(10).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(11).position = new Vector3(-172.2026f, -3.369742f, 1040.609f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(11).rotation = Quaternion.Euler(280.1408f, 134.6659f, 152.2602f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(11).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(12).position = new Vector3(-168.5244f, -3.377288f, 1041.321f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(12).rotation = Quaternion.Euler(359.9927f, 96.06195f, 180.0058f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(12).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(13).position = new Vector3(-168.1967f, -3.367361f, 1041.246f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(13).rotation = Quaternion.Euler(86.62003f, 112.6132f, 271.7401f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(13).GetComponent<Rigidbody>().isKinematic = true;
            // Its y of -3.02 is about 0.3 higher than most engine parts near -3.35 to -3.42, so it
            // rests on something raised.
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(14).position = new Vector3(-172.717f, -3.018644f, 1042.196f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(14).rotation = Quaternion.Euler(287.7351f, 289.4397f, 235.138f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(14).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(15).position = new Vector3(-167.9547f, -3.287003f, 1041.448f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(15).rotation = Quaternion.Euler(38.37176f, 133.7222f, 51.88834f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(15).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(16).position = new Vector3(-167.8909f, -3.397063f, 1041.137f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(16).rotation = Quaternion.Euler(359.9997f, 311.1643f, 270.0035f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(16).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(17).position = new Vector3(-171.0777f, -3.357245f, 1039.88f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(17).rotation = Quaternion.Euler(359.9988f, 266.955f, 89.99833f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(17).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(18).position = new Vector3(-172.8135f, -3.159366f, 1041.985f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(18).rotation = Quaternion.Euler(279.4861f, 111.325f, 53.31563f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(18).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(19).position = new Vector3(-170.5897f, -3.277247f, 1039.633f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(19).rotation = Quaternion.Euler(270f, 332.5604f, 0f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(19).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(20).position = new Vector3(-172.1543f, -3.427762f, 1040.274f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(20).rotation = Quaternion.Euler(86.08488f, 357.7927f, 340.4905f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(20).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(21).position = new Vector3(-172.0193f, -3.427103f, 1040.474f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(21).rotation = Quaternion.Euler(3.236194f, 302.948f, 274.5829f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(21).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(22).position = new Vector3(-171.8943f, -3.419318f, 1040.387f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(22).rotation = Quaternion.Euler(355.0799f, 98.92779f, 267.0909f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(22).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(23).position = new Vector3(-171.898f, -3.411938f, 1040.476f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(23).rotation = Quaternion.Euler(356.2081f, 17.78455f, 274.1636f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(23).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(24).position = new Vector3(-169.614f, -3.350179f, 1039.043f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(24).rotation = Quaternion.Euler(14.03144f, 196.3001f, 179.9945f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(24).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(25).position = new Vector3(-168.3261f, -3.37435f, 1038.778f); 
            // An x of 90 tips the part the other way from the 270 used on many items.
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(25).rotation = Quaternion.Euler(90f, 192.9497f, 0f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(25).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(26).position = new Vector3(-171.7851f, -3.402697f, 1039.991f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(26).rotation = Quaternion.Euler(354.7281f, 46.83458f, 271.8575f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(26).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(27).position = new Vector3(-171.6805f, -3.396147f, 1039.92f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(27).rotation = Quaternion.Euler(355.2395f, 34.54625f, 93.02597f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(27).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(28).position = new Vector3(-171.5714f, -3.388069f, 1039.878f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(28).rotation = Quaternion.Euler(354.7912f, 44.76991f, 182.172f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(28).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(29).position = new Vector3(-171.4649f, -3.382f, 1039.788f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(29).rotation = Quaternion.Euler(354.7362f, 45.46375f, 2.034741f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(29).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(30).position = new Vector3(-168.44f, -3.358058f, 1039.047f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(30).rotation = Quaternion.Euler(359.9858f, 195.8567f, 359.9925f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(30).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(31).position = new Vector3(-169.0669f, -3.378812f, 1041.785f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(31).rotation = Quaternion.Euler(90f, 13.68621f, 0f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(31).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(32).position = new Vector3(-168.5029f, -3.351217f, 1041.621f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(32).rotation = Quaternion.Euler(288.1999f, 103.5403f, 278.9994f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(32).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(33).position = new Vector3(-168.3916f, -3.403824f, 1041.574f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(33).rotation = Quaternion.Euler(0.00795034f, 285.9712f, 269.9962f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(33).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(34).position = new Vector3(-168.7071f, -3.382793f, 1038.917f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(34).rotation = Quaternion.Euler(359.9897f, 157.8306f, 269.9975f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(34).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(35).position = new Vector3(-167.982f, -3.373863f, 1041.292f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(35).rotation = Quaternion.Euler(359.912f, 16.77799f, 90.74002f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(35).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(36).position = new Vector3(-168.0972f, -3.389204f, 1041.343f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(36).rotation = Quaternion.Euler(359.9819f, 138.4943f, 89.98986f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(36).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(37).position = new Vector3(-172.5272f, -3.028788f, 1042.169f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(37).rotation = Quaternion.Euler(315.9481f, 191.2426f, 213.0647f);
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(37).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(38).position = new Vector3(-169.1478f, -3.389142f, 1039.156f); 
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(38).rotation = Quaternion.Euler(270f, 217.1253f, 0f);
            // The last PartsMotor index used is 38, so PartsMotor needs at least 39 children or
            // GetChild throws.
            GameObject.Find("CARPARTS/PartsMotor").transform.GetChild(38).GetComponent<Rigidbody>().isKinematic = true;
            // From here, indices refer to CARPARTS/PartsCar. Child 0 gets almost the same
            // transform as child 21 later: positions within 0.00001 and angles within about 0.05
            // degrees.
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(0).position = new Vector3(-171.5744f, -3.308253f, 1042.276f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(0).rotation = Quaternion.Euler(279.3771f, 112.4142f, 107.062f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(0).GetComponent<Rigidbody>().isKinematic = true;
            // Children 1 to 9 and 13 go to a group near x -178, z 1018, a separate spot from the
            // engine area near z 1040.
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(1).position = new Vector3(-177.7806f, -4.180698f, 1018.838f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(1).rotation = Quaternion.Euler(270f, 117.7359f, 0f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(1).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(2).position = new Vector3(-177.8186f, -4.244248f, 1018.73f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(2).rotation = Quaternion.Euler(270f, 114.0771f, 0f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(2).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(3).position = new Vector3(-177.8139f, -3.916425f, 1020.119f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(3).rotation = Quaternion.Euler(270f, 103.4676f, 0f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(3).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(4).position = new Vector3(-180.1458f, -3.833716f, 1016.368f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(4).rotation = Quaternion.Euler(280.9188f, 34.56562f, 265.2944f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(4).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(5).position = new Vector3(-178.624f, -3.998832f, 1018.388f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(5).rotation = Quaternion.Euler(289.6245f, 279.2897f, 106.5763f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(5).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(6).position = new Vector3(-178.1963f, -4.015334f, 1019.392f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(6).rotation = Quaternion.Euler(288.2849f, 316.6209f, 245.2332f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(6).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(7).position = new Vector3(-179.4601f, -3.459391f, 1016.955f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(7).rotation = Quaternion.Euler(353.1835f, 114.0956f, 1.26725f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(7).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(8).position = new Vector3(-178.7675f, -3.662306f, 1017.952f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(8).rotation = Quaternion.Euler(352.1299f, 81.55022f, 96.12624f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(8).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(9).position = new Vector3(-177.5384f, -4.273507f, 1018.134f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(9).rotation = Quaternion.Euler(0.4528919f, 137.5224f, 1.498597f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(9).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(10).position = new Vector3(-172.8351f, -3.257366f, 1040.378f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(10).rotation = Quaternion.Euler(275.1527f, 221.5858f, 245.7573f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(10).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(11).position = new Vector3(-172.6512f, -3.216407f, 1040.97f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(11).rotation = Quaternion.Euler(274.3654f, 226.4895f, 240.9634f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(11).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(12).position = new Vector3(-173.142f, -3.0912f, 1040.704f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(12).rotation = Quaternion.Euler(32.1669f, 100.9361f, 175.1415f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(12).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(13).position = new Vector3(-178.056f, -4.202082f, 1018.023f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(13).rotation = Quaternion.Euler(304.4119f, 120.39f, 265.4754f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(13).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(14).position = new Vector3(-172.97f, -3.159039f, 1041.641f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(14).rotation = Quaternion.Euler(355.5887f, 13.12107f, 262.2763f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(14).GetComponent<Rigidbody>().isKinematic = true;
            // Child 15 goes near x -163.6, z 1022.6, among the cabin items rather than with the
            // other car parts.
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(15).position = new Vector3(-163.5643f, -3.77024f, 1022.633f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(15).rotation = Quaternion.Euler(359.0229f, 177.7688f, 270.2506f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(15).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(16).position = new Vector3(-169.864f, -2.792617f, 1038.915f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(16).rotation = Quaternion.Euler(8.966985f, 15.05847f, 269.1838f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(16).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(17).position = new Vector3(-169.94f, -2.806987f, 1038.824f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(17).rotation = Quaternion.Euler(343.5702f, 190.7587f, 271.2225f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(17).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(18).position = new Vector3(-170.6468f, -3.329964f, 1039.016f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(18).rotation = Quaternion.Euler(90f, 29.32123f, 0f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(18).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(19).position = new Vector3(-170.0264f, -3.361681f, 1038.98f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(19).rotation = Quaternion.Euler(273.2232f, 338.9136f, 179.9844f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(19).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(20).position = new Vector3(-171.3503f, -3.357256f, 1040.004f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(20).rotation = Quaternion.Euler(90f, 189.9035f, 0f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(20).GetComponent<Rigidbody>().isKinematic = true;
            // Nearly the same pose as child 0, so two parts are stacked in almost one spot.
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(21).position = new Vector3(-171.5745f, -3.308259f, 1042.276f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(21).rotation = Quaternion.Euler(279.3769f, 112.3729f, 107.1115f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(21).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(22).position = new Vector3(-170.1257f, -3.331777f, 1038.917f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(22).rotation = Quaternion.Euler(359.8835f, 143.3566f, 51.10484f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(22).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(23).position = new Vector3(-170.3679f, -3.391181f, 1038.314f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(23).rotation = Quaternion.Euler(359.9838f, 332.5378f, 90.00977f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(23).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(24).position = new Vector3(-170.3287f, -3.359999f, 1038.55f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(24).rotation = Quaternion.Euler(0.1708899f, 232.9801f, 89.77156f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(24).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(25).position = new Vector3(-170.2484f, -3.391423f, 1038.669f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(25).rotation = Quaternion.Euler(0.04505876f, 299.4588f, 89.82201f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(25).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(26).position = new Vector3(-169.865f, -3.359699f, 1039.584f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(26).rotation = Quaternion.Euler(0.003865163f, 268.1205f, -0.003910037f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(26).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(27).position = new Vector3(-169.6757f, -3.359689f, 1039.402f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(27).rotation = Quaternion.Euler(359.9833f, 243.6824f, 0.01572265f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(27).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(28).position = new Vector3(-172.6733f, -2.953571f, 1042.021f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(28).rotation = Quaternion.Euler(2.288634f, 328.2737f, 349.6748f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(28).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(29).position = new Vector3(-172.6341f, -3.013814f, 1041.915f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(29).rotation = Quaternion.Euler(272.8604f, 111.5275f, 216.6065f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(29).GetComponent<Rigidbody>().isKinematic = true;
            // Child 30 is sent to (-10.97, 0.25, 14.50), far from every other point in this
            // method, which all lie at x -160 to -181 or x about 1373.
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(30).position = new Vector3(-10.96686f, 0.2491786f, 14.50107f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(30).rotation = Quaternion.Euler(359.9997f, 270.1233f, 179.9991f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(30).GetComponent<Rigidbody>().isKinematic = true;
            // Children 31, 32, 37, 38, 43, 44, 47 to 52 and 60 to 63 all go to a cluster near x
            // -162, z 1020.
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(31).position = new Vector3(-161.6625f, -3.947996f, 1020.174f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(31).rotation = Quaternion.Euler(344.0716f, 103.0791f, 242.7045f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(31).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(32).position = new Vector3(-161.5939f, -3.996051f, 1020.496f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(32).rotation = Quaternion.Euler(82.65837f, 21.54594f, 270.4236f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(32).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(33).position = new Vector3(-172.2144f, -3.05734f, 1042.495f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(33).rotation = Quaternion.Euler(13.25316f, 110.3f, 206.1357f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(33).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(34).position = new Vector3(-172.7269f, -3.037883f, 1042.275f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(34).rotation = Quaternion.Euler(347.9518f, 155.0334f, 167.282f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(34).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(35).position = new Vector3(-172.5219f, -3.092893f, 1042.076f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(35).rotation = Quaternion.Euler(291.8904f, 80.63418f, 192.5942f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(35).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(36).position = new Vector3(-172.3138f, -3.13854f, 1041.771f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(36).rotation = Quaternion.Euler(32.48115f, 30.34867f, 21.82722f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(36).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(37).position = new Vector3(-162.1822f, -3.981657f, 1020.083f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(37).rotation = Quaternion.Euler(304.8208f, 33.75093f, 270.6531f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(37).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(38).position = new Vector3(-161.9245f, -3.892893f, 1020.36f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(38).rotation = Quaternion.Euler(6.931654f, 295.6242f, 344.3113f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(38).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(39).position = new Vector3(-172.566f, -3.136723f, 1042.197f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(39).rotation = Quaternion.Euler(280.8212f, 257.8635f, 15.49465f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(39).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(40).position = new Vector3(-172.2911f, -3.15211f, 1042.173f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(40).rotation = Quaternion.Euler(83.31886f, 67.30146f, 155.2354f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(40).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(41).position = new Vector3(-172.7087f, -2.964773f, 1042.086f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(41).rotation = Quaternion.Euler(85.30869f, 179.1384f, 188.2081f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(41).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(42).position = new Vector3(-172.689f, -3.148876f, 1042.172f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(42).rotation = Quaternion.Euler(3.150075f, 273.1513f, 89.77647f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(42).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(43).position = new Vector3(-161.9683f, -4.06802f, 1020.226f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(43).rotation = Quaternion.Euler(278.492f, 285.9958f, 73.04617f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(43).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(44).position = new Vector3(-162.0851f, -4.076185f, 1020.637f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(44).rotation = Quaternion.Euler(84.05697f, 15.47593f, 88.64492f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(44).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(45).position = new Vector3(-172.701f, -3.071795f, 1042.146f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(45).rotation = Quaternion.Euler(2.168604f, 32.83239f, 272.1873f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(45).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(46).position = new Vector3(-172.7022f, -3.016595f, 1042.028f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(46).rotation = Quaternion.Euler(2.239913f, 67.83569f, 273.8756f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(46).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(47).position = new Vector3(-161.986f, -3.876273f, 1020.203f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(47).rotation = Quaternion.Euler(1.617469f, 279.054f, 63.81458f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(47).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(48).position = new Vector3(-161.9535f, -3.909491f, 1020.178f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(48).rotation = Quaternion.Euler(11.30886f, 294.7512f, 109.1497f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(48).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(49).position = new Vector3(-161.9266f, -4.034959f, 1020.41f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(49).rotation = Quaternion.Euler(359.9401f, 286.6797f, 357.5726f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(49).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(50).position = new Vector3(-161.9941f, -3.862646f, 1020.117f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(50).rotation = Quaternion.Euler(338.9064f, 293.6154f, 269.0769f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(50).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(51).position = new Vector3(-162.1543f, -3.95162f, 1020.357f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(51).rotation = Quaternion.Euler(0.6138545f, 309.1914f, 260.0058f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(51).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(52).position = new Vector3(-162.0001f, -4.026491f, 1019.731f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(52).rotation = Quaternion.Euler(279.455f, 95.62901f, 243.7503f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(52).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(53).position = new Vector3(-172.6969f, -2.988964f, 1042.186f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(53).rotation = Quaternion.Euler(38.0126f, 338.5606f, 269.1722f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(53).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(54).position = new Vector3(-172.313f, -3.069003f, 1042.402f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(54).rotation = Quaternion.Euler(279.6603f, 254.5913f, 143.4866f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(54).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(55).position = new Vector3(-172.6487f, -3.06617f, 1042.389f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(55).rotation = Quaternion.Euler(333.4136f, 308.3943f, 334.674f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(55).GetComponent<Rigidbody>().isKinematic = true;
            // Children 53 to 56 and 58 go to the cluster near x -172.6, z 1042.
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(56).position = new Vector3(-172.5308f, -3.135278f, 1042.19f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(56).rotation = Quaternion.Euler(346.937f, 92.69975f, 357.1431f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(56).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(57).position = new Vector3(-170.1761f, -3.37221f, 1039.061f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(57).rotation = Quaternion.Euler(0.02833333f, 233.1027f, 269.991f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(57).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(58).position = new Vector3(-172.585f, -3.100478f, 1042.635f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(58).rotation = Quaternion.Euler(19.4606f, 357.0323f, 350.9063f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(58).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(59).position = new Vector3(-171.1403f, -3.3555f, 1039.35f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(59).rotation = Quaternion.Euler(285.5945f, 199.3551f, 69.9417f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(59).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(60).position = new Vector3(-161.9007f, -3.9559f, 1020.297f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(60).rotation = Quaternion.Euler(1.105577f, 292.6716f, 46.22867f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(60).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(61).position = new Vector3(-162.0136f, -3.987577f, 1020.21f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(61).rotation = Quaternion.Euler(353.1578f, 123.1141f, 279.4359f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(61).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(62).position = new Vector3(-161.7863f, -3.904416f, 1020.138f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(62).rotation = Quaternion.Euler(270f, 235.2804f, 0f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(62).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(63).position = new Vector3(-162.0297f, -4.028627f, 1020.036f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(63).rotation = Quaternion.Euler(0.5519331f, 307.4019f, 206.4351f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(63).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(64).position = new Vector3(-169.8814f, -3.31699f, 1039.264f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(64).rotation = Quaternion.Euler(21.46743f, 95.35949f, 179.9858f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(64).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(65).position = new Vector3(-170.1083f, -3.357228f, 1039.355f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(65).rotation = Quaternion.Euler(359.9757f, 96.42967f, 180.0052f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(65).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(66).position = new Vector3(-178.6368f, -4.253346f, 1018.508f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(66).rotation = Quaternion.Euler(347.2928f, 203.5854f, 181.0684f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(66).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(67).position = new Vector3(-178.4427f, -4.238078f, 1018.196f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(67).rotation = Quaternion.Euler(5.68073f, 206.9432f, 0.9518031f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(67).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(68).position = new Vector3(-177.6664f, -4.287582f, 1019.885f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(68).rotation = Quaternion.Euler(349.7696f, 205.4551f, 182.3053f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(68).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(69).position = new Vector3(-177.981f, -4.277512f, 1019.246f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(69).rotation = Quaternion.Euler(349.7928f, 182.5734f, 181.9312f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(69).GetComponent<Rigidbody>().isKinematic = true;
            // Children 70 to 73 go to points near (1373, 12, 796), each about 0.14 apart in y.
            // PlaceCarItemsVentti writes other positions to the same four children, so the one
            // called later wins.
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(70).position = new Vector3(1373.306f, 12.24205f, 796.0185f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(70).rotation = Quaternion.Euler(359.8178f, 180.0098f, 89.95931f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(70).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(71).position = new Vector3(1373.281f, 12.10359f, 796.0169f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(71).rotation = Quaternion.Euler(359.7168f, 180.0102f, 89.86687f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(71).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(72).position = new Vector3(1373.294f, 11.96744f, 796.0317f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(72).rotation = Quaternion.Euler(0.06394662f, 179.9927f, 90.12095f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(72).GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(73).position = new Vector3(1373.236f, 12.37893f, 796.0577f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(73).rotation = Quaternion.Euler(359.5971f, 180.0173f, 89.78207f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(73).GetComponent<Rigidbody>().isKinematic = true;
            // Child 74 is the highest index used, so PartsCar must have at least 75 children for
            // this method to finish.
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(74).position = new Vector3(-171.7889f, -3.32055f, 1039.385f); 
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(74).rotation = Quaternion.Euler(277.5317f, 245.9931f, 316.7527f);
            GameObject.Find("CARPARTS/PartsCar").transform.GetChild(74).GetComponent<Rigidbody>().isKinematic = true;
        }

        /// <summary>
        /// Places nine named items, plus child 16 of ITEMS by index, at fixed world transforms.
        /// Seven of the named items are made kinematic. The garbage barrel and ITEMS child 16 are
        /// moved without touching their Rigidbody. A missing name throws and skips the items after
        /// it.
        /// </summary>
        private void PlaceHouseStuff()
        {
            // The barrel is looked up twice by the same path. Each write needs that lookup to
            // succeed, and its physics state is left as it was.
            GameObject.Find("ITEMS/garbage barrel(itemx)").transform.position = new Vector3(-162.5792f, -3.625158f, 1019.449f);
            // x = 270 with no yaw, the same standing pose used for most containers in this class.
            GameObject.Find("ITEMS/garbage barrel(itemx)").transform.rotation = Quaternion.Euler(270f, 0f, 0f);

            // The spanner set goes near the engine parts area (z about 1040), not the cabin
            // cluster near z 1019 to 1022.
            Vector3 s = new Vector3(-168.4793f, -3.11f, 1040.242f);
            Quaternion sr = Quaternion.Euler(270f, 192f, 0f);
            GameObject st = GameObject.Find("ITEMS/spanner set(itemx)");
            st.GetComponent<Rigidbody>().isKinematic = true;
            st.transform.position = s;
            st.transform.rotation = sr;

            Vector3 gas = new Vector3(-164.1328f, -3.889326f, 1022.66f);
            Quaternion gasr = Quaternion.Euler(270f, 270f, 0f);
            // This is the same object whose FluidTrigger child gets Fluid and Mass set to 20 in
            // PlaceCarItemsVentti. Moving it does not change those FSM values.
            GameObject gasoline = GameObject.Find("gasoline(itemx)");
            gasoline.GetComponent<Rigidbody>().isKinematic = true;
            gasoline.transform.position = gas;
            gasoline.transform.rotation = gasr;

            // A pose of x = 270 and y = 270, the same as the gasoline can just above.
            Vector3 rad = new Vector3(-167.8788f, -3.80173f, 1020.66f);
            Quaternion radr = Quaternion.Euler(270f, 270f, 0f);
            GameObject radio = GameObject.Find("radio(itemx)");
            radio.GetComponent<Rigidbody>().isKinematic = true;
            radio.transform.position = rad;
            radio.transform.rotation = radr;

            // The flashlight, notepad and lantern all sit near x -166.1 to -166.4, z 1019, as one
            // group.
            Vector3 flash = new Vector3(-166.1432f, -3.178862f, 1019.116f);
            Quaternion flashr = Quaternion.Euler(270f, 301f, 0f);
            GameObject flashlight = GameObject.Find("flashlight(itemx)");
            flashlight.GetComponent<Rigidbody>().isKinematic = true;
            flashlight.transform.position = flash;
            flashlight.transform.rotation = flashr;

            // An x of 270 with no yaw lays the notepad in the same pose as the garbage barrel.
            Vector3 note = new Vector3(-166.1555f, -3.230856f, 1019.685f);
            Quaternion notr = Quaternion.Euler(270f, 0f, 0f);
            GameObject notepad = GameObject.Find("notepad(itemx)");
            notepad.GetComponent<Rigidbody>().isKinematic = true;
            notepad.transform.position = note;
            notepad.transform.rotation = notr;

            Vector3 hat = new Vector3(-164.0555f, -2.055743f, 1022.235f);
            // Euler angles wrap every 360 degrees, so a y of 2331 turns the same as 171 (2331
            // minus 6 times 360, which is 2160).
            Quaternion hatr = Quaternion.Euler(270f, 2331f, 0f);
            // Its y of -2.056 is close to the sugar and coffee heights, so the helmet goes on the
            // same raised level.
            GameObject helmet = GameObject.Find("helmet(itemx)");
            helmet.GetComponent<Rigidbody>().isKinematic = true;
            helmet.transform.position = hat;
            helmet.transform.rotation = hatr;

            // The fur dices go near x -171.6, z 1042.4, next to the brake fluid and bulb box
            // slots.
            Vector3 fd = new Vector3(-171.6087f, -3.270259f, 1042.404f);
            Quaternion fdr = Quaternion.Euler(60.18219f, 234.3791f, 108.1212f);
            // A "(Clone)" name, so only a runtime copy with exactly this name is found.
            GameObject furDices = GameObject.Find("fur dices(Clone)");
            furDices.GetComponent<Rigidbody>().isKinematic = true;
            furDices.transform.position = fd;
            furDices.transform.rotation = fdr;

            // Only the y angle is set, so the jack stands level and is turned about 18.8 degrees.
            Vector3 carjack = new Vector3(-169.7668f, -3.382358f, 1041.965f);
            Quaternion carjackr = Quaternion.Euler(0f, 18.78922f, 0f);
            GameObject jack = GameObject.Find("car jack(itemx)");
            jack.GetComponent<Rigidbody>().isKinematic = true;
            jack.transform.position = carjack;
            jack.transform.rotation = carjackr;

            // Chosen by child index, not by name: whatever object is the seventeenth child of
            // ITEMS is moved. It keeps its Rigidbody settings, so it can still move under physics
            // afterwards.
            GameObject.Find("ITEMS").transform.GetChild(16).position = new Vector3(-164.8488f, -4.118275f, 1023.279f);
            // Angles on all three axes, with z near 268, lay this item on its side.
            GameObject.Find("ITEMS").transform.GetChild(16).rotation = Quaternion.Euler(355.2079f, 184.9879f, 268.2762f);

        }
    }
}
