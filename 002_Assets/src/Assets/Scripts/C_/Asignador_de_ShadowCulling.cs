using UnityEngine;
using ALL;

public class Asignador_de_ShadowCulling : MonoBehaviour { }
