/*
 * An empty MonoBehaviour; attaching it changes nothing at runtime.
 */
using UnityEngine;

public class Asignador_de_Atenuacion : MonoBehaviour { }
