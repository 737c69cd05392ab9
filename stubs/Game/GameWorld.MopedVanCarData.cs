// Stand-in for the game's world: what 006 to 008 look up (the moped's rack and a shopping bag, the van's axles, the car's FSMs).
using HutongGames.PlayMaker;
using UnityEngine;

internal static partial class GameWorld
{
    static void Game006Moped()
    {
        Obj("JONNEZ ES(Clone)/MESH/rack", typeof(MeshFilter)).At(0, 0.8f, -0.3f);
        Obj("JONNEZ ES(Clone)").At(-6, 0, 5);
        var bag = Obj("shopping bag(itemx)", typeof(BoxCollider), typeof(Rigidbody)).At(-12, 0, 3);
        bag.tag = "PART";
        bag.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.4f, 0.2f);
    }

    static void Game007Van()
    {
        var axles = Obj("HAYOSIKO(1500kg, 250)").AddComponent<Axles>();
        Wheel W(string name) => Obj("HAYOSIKO(1500kg, 250)/" + name, typeof(Wheel)).GetComponent<Wheel>();
        axles.frontAxle.leftWheel = W("FL"); axles.frontAxle.rightWheel = W("FR");
        axles.rearAxle.leftWheel = W("RL"); axles.rearAxle.rightWheel = W("RR");
    }

    static void Game008CarData()
    {
        const string car = "SATSUMA(557kg, 248)/";
        Fsm(Obj(car + "Racing Radiator"), "Data", Vars(F("Water", 6.8f)));
        Fsm(Obj(car + "Radiator"), "Data", Vars(F("Water", 4.2f)));
        Fsm(Obj("Database/DatabaseMechanics/FuelTank"), "Data", Vars(F("FuelLevel", 21.5f)));
        Fsm(Obj("Database/DatabaseMotor/Oilpan"), "Data", Vars(F("Oil", 3.25f), F("OilContamination", 12)));
        Fsm(Obj(car + "BrakeMasterCylinder"), "Data", Vars(F("BrakeFluidF", 0.5f), F("BrakeFluidR", 0.45f)));
        Fsm(Obj(car + "ClutchMasterCylinder"), "Data", Vars(F("ClutchFluid", 0.3f)));
        Fsm(Obj("Database/PartsStatus/Oilfilter"), "Data", Vars(F("Dirt", 40)));
        Fsm(Obj("Database/DatabaseMotor/Carburator"), "Data", Vars(F("Dirt", 25), F("IdleAdjust", 3.5f)));
        Fsm(Obj(car + "Electricity/Battery"), "Data", Vars(F("Charge", 126)));
        Fsm(Obj("Database/DatabaseMotor/RockerShaft"), "Data", Vars(F("cyl1exhaust", 8), F("cyl2exhaust", 8), F("cyl3exhaust", 8), F("cyl4exhaust", 8),
            F("cyl1intake", 7), F("cyl2intake", 7), F("cyl3intake", 7), F("cyl4intake", 7)));
        Fsm(Obj("Database/DatabaseMotor/Distributor"), "Data", Vars(F("SparkAngle", 13)));
        Fsm(Obj("Database/DatabaseMotor/CamshaftGear"), "Data", Vars(F("Angle", 0)));
        Fsm(Obj("Database/DatabaseMechanics/SteeringRod_FL"), "Data", Vars(F("Alignment", 0.1f)));
        Fsm(Obj("Database/DatabaseMechanics/SteeringRod_FR"), "Data", Vars(F("Alignment", -0.1f)));
        Fsm(Obj("Database/DatabaseMotor/Gears"), "Data", Vars(F("FinalGear", 3.7f)));
        foreach (var w in new[] { "wheelFL", "wheelFR", "wheelRL", "wheelRR" })
        {
            Fsm(Obj(car + w), "Condition", Vars(F("Health", 98)));
            Fsm(Obj(car + w), "Data", Vars(V("Rotation", new Vector3(0, 2, 0))));
        }
        Fsm(Obj(car + "Engine/cylinder head(Clone)"), "Data", Vars(F("Wear", 75), B("Damaged", true)));
        Fsm(Obj("Database/DatabaseMotor/Fanbelt"), "Data", Vars(F("Wear", 95), B("Damaged", false)));
    }
}
