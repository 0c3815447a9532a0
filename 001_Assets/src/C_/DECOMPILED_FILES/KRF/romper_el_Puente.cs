/*
 * A Unity component holding one ObjDat instance, created along with the component.
 */
using System.Security.Cryptography.X509Certificates;
using UnityEngine;

namespace ALL
{
	public class ATLAS_ObjDataKeeper:MonoBehaviour
	{	public ObjDat ObjDat = new ObjDat();
	}
}
