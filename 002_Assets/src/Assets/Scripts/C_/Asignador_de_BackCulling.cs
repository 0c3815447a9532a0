/*
 * Declares an empty MonoBehaviour with nothing inside it.
 */
using UnityEngine;

public class Asignador_de_BackCulling : MonoBehaviour { }
