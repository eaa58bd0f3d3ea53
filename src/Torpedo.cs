using System;
using UnityEngine;

[Serializable]
public class Torpedo : MonoBehaviour
{
}
