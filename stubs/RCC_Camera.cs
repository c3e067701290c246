// Stand-in for the vehicle camera plug-in: it only holds the car it follows.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}
