// Stand-in for the car's driving controller: empty, since driving runs on the engine's physics.
using UnityEngine;

public class CarControllerV2 : MonoBehaviour
{
}
