using UnityEngine;
using ALL;

public class AsignadorDeBisturi : MonoBehaviour { }
