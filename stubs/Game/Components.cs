// Stand-in for the game's own components that the mods name: the windshield's rain and wiper script and the car's axles.
using UnityEngine;

public class windshield : MonoBehaviour
{
    public int textureSize = 256;
    public float wiper1MaxAngle = 60;
    public float wiper1Position;
    public float rain;
}

public class Axles : MonoBehaviour
{
    public Axle frontAxle = new Axle(), rearAxle = new Axle();
}

public class Axle
{
    public float bumpRate = 3000, reboundRate = 3000;
    public Wheel leftWheel, rightWheel;
}

public class Wheel : MonoBehaviour
{
    public float mass = 20;
    public float gripSlip = 0.1f;
}
