/*
 * Picks a random skin on load and applies its mesh, material and y rotation to the displayed cube.
 */
using UnityEngine;

public class StartSkin : MonoBehaviour
{
    public Mesh[] skinsArr;
    public Material[] skinsMatArr;
    public int[] AngleArr;
    public MeshFilter cubeSkin;
    public MeshRenderer cubeSkinMat;
    public Transform cubeTr;
	// Use this for initialization
	void Awake ()
	{
	    // Range with int bounds excludes skinsArr.Length, so the index fits skinsArr. The material
	    // and angle arrays need at least as many entries.
	    byte skinRand = (byte)Random.Range(0,skinsArr.Length);
        cubeSkin.mesh = skinsArr[skinRand];
        cubeSkinMat.material = skinsMatArr[skinRand];
        var angles = cubeTr.eulerAngles; angles.y = AngleArr[skinRand];
        cubeTr.eulerAngles = angles;
	}
}
