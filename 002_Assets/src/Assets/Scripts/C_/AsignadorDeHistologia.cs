using UnityEngine;

public class AsignadorDeHistologia : MonoBehaviour { }
