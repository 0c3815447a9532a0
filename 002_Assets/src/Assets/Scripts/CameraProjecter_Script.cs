/*
 * Renders the camera view at a multiple of the screen resolution and saves it as a JPEG under the
 * application's data folder. It zooms the projection matrix, shifts it across a grid of tiles,
 * captures each tile from the screen and stitches the tiles into one large texture. Inspector
 * booleans act as one-shot commands that Update consumes. The capture runs as a coroutine chain:
 * GenerarScreenShot sets up culling and zoom, TakeScreenShot fills TXArr, ColocarPixel or a
 * Fusionate method builds result, EncondeJPG fills BaseEncoder, and Guardar_Normal writes its
 * bytes, all sharing the working matrix UsedProjection.
 */
using UnityEngine;
using System.Collections;
using static ALL.IMG_lib;

public partial class CameraProjecter_Script : MonoBehaviour {
	 
	
	/// <summary>
	/// Its integer value multiplies the projection scale and both output dimensions; the branches
	/// below take 1, 4, 9 and 16 tiles for x1 to x4.
	/// </summary>
	public ProjectionSize Scala = ProjectionSize.x3;
	
	public bool REFRESHING;
	/// <summary>
	/// Inspector triggers: Update runs the matching action and clears RESET, GENERATE, GET and SET
	/// again, so each setting fires once.
	/// </summary>
	public bool RESET;
	public bool GENERATE;
	public bool GET;
	public bool SET;
	public float JPG_Quality=60;
	/// <summary>
	/// Captured tiles, indexed in the order the grid is walked; reallocated at every capture to
	/// match the scale.
	/// </summary>
	public Texture2D[] TXArr;
	/// <summary>
	/// Stitched output, screen size times the scale factor in each dimension.
	/// </summary>
	public Texture2D result;
	
	/// <summary>
	/// Set by EncondeJPG and read by the save step only after that coroutine has finished.
	/// </summary>
	private JPGEncoder BaseEncoder;
	public Matrix4x4 originalProjection;
	/// <summary>
	/// Working matrix: GETfx copies the camera's matrix into it, SETfx pushes it back, and the
	/// capture writes zoom and tile offsets into it.
	/// </summary>
	public Matrix4x4 UsedProjection;
	public Matrix4x4 p;

	private GUI_CONTROLLER guiController;

	public void Awake(){
		// Find returns null when no object has this name, so GetComponent then throws and the
		// component fails to start.
		guiController=GameObject.Find("GUI_CONTROLLER").GetComponent<GUI_CONTROLLER>();
		
		originalProjection=camera.projectionMatrix;
		
		UsedProjection=originalProjection;
	}
	
	public void Update (){
		// GET runs before SET, so setting both in one frame reapplies the camera's own matrix
		// unchanged.
		if(GET){GETfx();}
		if(SET){SETfx();}
		
		if( RESET ){
			UsedProjection = originalProjection;
			camera.projectionMatrix = originalProjection;
			// After the stored matrix is assigned, ResetProjectionMatrix returns the camera to its
			// automatically computed projection.
			camera.ResetProjectionMatrix();
			RESET=false;

		}
		if( GENERATE){StartCoroutine(GenerarScreenShot());GENERATE=false;}
	}

	public void GETfx(){
		UsedProjection=camera.projectionMatrix;
		GET=false;
		}
	public void SETfx(){
		p=UsedProjection;
		camera.projectionMatrix=p;
		SET=false;
		}

	private IEnumerator GenerarScreenShot(){

		LayerMask storeClickLayerMASK;
		
		// During the capture only the layers in CullingMask_ESTRUCTURES are drawn and the click
		// handler is off; both are restored at the end.
		storeClickLayerMASK=camera.cullingMask;
		camera.cullingMask=guiController.CullingMask_ESTRUCTURES;
		guiController.GetComponent<Clicker_Script>().enabled=false;
		
		UsedProjection = camera.projectionMatrix;
		UsedProjection.m00=UsedProjection.m00 * (int)Scala;
		// Example at scale 2: m00 doubles, and m11 becomes that doubled m00 times width/height; in
		// a standard perspective matrix m11 equals m00 times the aspect, so m11 doubles too.
		UsedProjection.m11=UsedProjection.m00 * Screen.width / Screen.height;
		
		#region _REF SETTINGS
		
		camera.projectionMatrix = UsedProjection;
		// A 1920x1080 screen at scale 3 gives a 5760x3240 texture with mipmaps.
		result = new Texture2D(Screen.width*(int)Scala,Screen.height*(int)Scala , TextureFormat.RGBA32, true);
		
		if(Scala==ProjectionSize.x1){
			TXArr=new Texture2D[1];
			yield return StartCoroutine(TakeScreenShot(0, 0,0));
			yield return new WaitForEndOfFrame ();
			ColocarPixel(0,0,TXArr[0]);
			result.Apply();
			print("(x1-->JPEG)");	
			yield return StartCoroutine(EncondeJPG(result));
			// The timestamp has second resolution on a 12-hour clock with a designator; two
			// captures in the same second get the same name.
			Guardar_Normal("_REF",System.DateTime.Now.ToString("yyyy-MM-dd_hh-mm-ss-tt"),".jpg" , BaseEncoder.GetBytes() );

			}
		
		if(Scala==ProjectionSize.x2){ //x2 X4
			
			// Offsets are spaced 2 apart, the width of the -1 to 1 range, and centred on zero: ±1
			// here, 0 and ±2 for x3, ±1 and ±3 for x4.
			TXArr=new Texture2D[4];
			yield return StartCoroutine(TakeScreenShot(1, 1,0));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(1, -1,1));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(-1, 1,2));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(-1, -1,3));
			yield return new WaitForEndOfFrame ();
			
			Fusionate_Scale2(Screen.width, Screen.height);
			print("(x2-->JPEG)");
			
			yield return StartCoroutine(EncondeJPG(result));
			
			Guardar_Normal("_REF",System.DateTime.Now.ToString("yyyy-MM-dd_hh-mm-ss-tt"),".jpg" , BaseEncoder.GetBytes() );
			
		}
		
		if(Scala==ProjectionSize.x3){
			
			TXArr=new Texture2D[9];
			// Tiles are taken column by column, x rising from -2 to 2 and, within a column, y
			// falling from 2 to -2; Fusionate_Scale3 relies on this order.
			yield return StartCoroutine(TakeScreenShot(-2, 2,0));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(-2, 0,1));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(-2, -2,2));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(0, 2 ,3));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(0, 0,4));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(0, -2 ,5));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(2, 2,6));
			yield return new WaitForEndOfFrame (); 
			
			yield return StartCoroutine(TakeScreenShot(2, 0, 7));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(2, -2,8));    //Third Row
			yield return new WaitForEndOfFrame ();

			
			Fusionate_Scale3(Screen.width, Screen.height);
			print("(x3-->JPEG)");
			
			
			yield return StartCoroutine(EncondeJPG(result));
			
			Guardar_Normal("_REF",System.DateTime.Now.ToString("yyyy-MM-dd_hh-mm-ss-tt"),".jpg" , BaseEncoder.GetBytes() );

		}
		
		
		if(Scala==ProjectionSize.x4){
			
			TXArr=new Texture2D[16];		
			
			// Same walk as x3 over four columns, x from -3 to 3 and y from 3 to -3.
			yield return StartCoroutine(TakeScreenShot(-3, 3,0));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(-3, 1,1));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(-3, -1,2));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(-3, -3,3)); //First Row
			yield return new WaitForEndOfFrame ();  //First Row
			
			yield return StartCoroutine(TakeScreenShot(-1, 3,4));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(-1, 1,5));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(-1, -1,6));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(-1, -3,7)); //Second Row
			yield return new WaitForEndOfFrame ();  //Second Row
			
			yield return StartCoroutine(TakeScreenShot(1, 3,8));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(1, 1,9));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(1, -1,10));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(1, -3,11)); //Third Row
			yield return new WaitForEndOfFrame (); //Third Row
			
			yield return StartCoroutine(TakeScreenShot(3, 3,12));
			yield return new WaitForEndOfFrame (); 
			
			yield return StartCoroutine(TakeScreenShot(3, 1, 13));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(3, -1,14));
			yield return new WaitForEndOfFrame ();
			
			yield return StartCoroutine(TakeScreenShot(3, -3,15));
			yield return new WaitForEndOfFrame ();
			
			
			Fusionate_Scale4(Screen.width, Screen.height);
			print("(x4-->JPEG)");
			
			yield return StartCoroutine(EncondeJPG(result));
			Guardar_Normal("_REF",System.DateTime.Now.ToString("yyyy-MM-dd_hh-mm-ss-tt"),".jpg" , BaseEncoder.GetBytes() );

		}
		
		#endregion
		
		
		// The offsets are cleared and the scale terms divided by 4 for one frame before
		// ResetProjectionMatrix gives the camera back its automatic projection.
		ResetProjection();
		
		UsedProjection.m00 = UsedProjection.m00/4;
		UsedProjection.m11 = UsedProjection.m11/4;
		camera.projectionMatrix = UsedProjection;
		
		yield return new WaitForEndOfFrame ();
		
		camera.ResetProjectionMatrix();
		camera.cullingMask=storeClickLayerMASK;
		guiController.GetComponent<Clicker_Script>().enabled=true;
	}
	
	/// <summary>
	/// Writes the offset into the translation terms m03 and m13, renders with it, then reads the
	/// whole screen into a new texture at TXArr[tx_conter].
	/// </summary>
	private IEnumerator TakeScreenShot( float x , float y , int tx_conter ){
		
		UsedProjection.m03=x;
		UsedProjection.m13=y;
		print( ""+x+" , "+y );
		
		camera.projectionMatrix=UsedProjection;
		
		// ReadPixels has to run after the shifted view has been rendered; waiting several
		// end-of-frame points makes sure the screen shows the new matrix.
		yield return new WaitForEndOfFrame ();
		
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();
		
		TXArr[tx_conter]=new Texture2D( Screen.width , Screen.height , TextureFormat.RGBA32 , true );
		
		TXArr[tx_conter].ReadPixels( new Rect(0,0, Screen.width, Screen.height) ,0,0,false );
		
		TXArr[tx_conter].Apply();
		
		yield return new WaitForEndOfFrame ();
		
	}
	
	/// <summary>
	/// The path is dataPath/carpeta/name plus extension; a "_" directly before the extension is
	/// removed along with the extension, so "a_.jpg" becomes "a". The folder must already exist,
	/// and FileMode.Create overwrites an existing file.
	/// </summary>
	public void Guardar_Normal(string carpeta , string Nombre_del_archivo , string extension , byte[] FILE_BYTES ){
		
		string TEMP= System.IO.Path.Combine( Application.dataPath, carpeta+   @"/"   + Nombre_del_archivo+extension );
		
		TEMP = TEMP.Replace( "_"+extension, string.Empty );
		
		System.IO.FileStream FS = new System.IO.FileStream(TEMP, System.IO.FileMode.Create);
		FS.Write(FILE_BYTES, 0, FILE_BYTES.Length);
		FS.Close();
		Debug.Log(TEMP);
	}
	
	public IEnumerator EncondeJPG( Texture2D tex ){
		
		// yield return 0 resumes on the next frame, so isDone is polled once per frame.
		BaseEncoder = new JPGEncoder(tex, JPG_Quality);
		
		while (!BaseEncoder.isDone) yield return 0;
		
	}

	/// <summary>
	/// Copies texture into result with its lower-left corner at the offset, one pixel at a time; it
	/// does not call Apply, so callers must.
	/// </summary>
	public void ColocarPixel(int desfaseX , int desfaseY , Texture2D texture){
		
		for(var y=0; y< texture.height; y++){
			for(var x=0; x< texture.width; x++){
				result.SetPixel(x + desfaseX, y + desfaseY, texture.GetPixel(x, y));
			}
		}
		
	}
	
	/// <summary>
	/// Offsets are the screen size: tile 0 goes bottom-left, 1 top-left, 2 bottom-right, 3
	/// top-right, so positive x offsets land on the left and positive y offsets at the bottom.
	/// </summary>
	public void Fusionate_Scale2(int desfaseX , int desfaseY ){
		
		ColocarPixel(0,0,TXArr[0]);
		ColocarPixel(0,desfaseY,TXArr[1]);
		ColocarPixel(desfaseX,0,TXArr[2]);
		ColocarPixel(desfaseX,desfaseY,TXArr[3]);
		
		
		
		result.Apply();
	}
	/// <summary>
	/// Tile i goes to column 2 - i/3 and row i%3; for example tile 5, taken at (0,-2), lands in the
	/// middle column, top row.
	/// </summary>
	public void Fusionate_Scale3(int desfaseX , int desfaseY ){
		
		ColocarPixel(desfaseX*2,0,TXArr[0]);
		ColocarPixel(desfaseX*2,desfaseY,TXArr[1]);
		ColocarPixel(desfaseX*2,desfaseY*2,TXArr[2]);
		ColocarPixel(desfaseX,0,TXArr[3]);
		ColocarPixel(desfaseX,desfaseY,TXArr[4]);
		ColocarPixel(desfaseX,desfaseY*2,TXArr[5]);
		ColocarPixel(0,0,TXArr[6]);
		ColocarPixel(0,desfaseY,TXArr[7]);
		ColocarPixel(0,desfaseY*2,TXArr[8]);
		
		result.Apply();
	}
	/// <summary>
	/// Tile i goes to column 3 - i/4 and row i%4; for example tile 9, taken at (1,1), lands at
	/// (desfaseX, desfaseY).
	/// </summary>
	public void Fusionate_Scale4(int desfaseX , int desfaseY ){
		
		ColocarPixel(desfaseX*3,0,TXArr[0]);
		ColocarPixel(desfaseX*3,desfaseY,TXArr[1]);
		ColocarPixel(desfaseX*3,desfaseY*2,TXArr[2]);
		ColocarPixel(desfaseX*3,desfaseY*3,TXArr[3]);
		
		ColocarPixel(desfaseX*2,0,TXArr[4]);
		ColocarPixel(desfaseX*2,desfaseY,TXArr[5]);
		ColocarPixel(desfaseX*2,desfaseY*2,TXArr[6]);
		ColocarPixel(desfaseX*2,desfaseY*3,TXArr[7]);
		
		ColocarPixel(desfaseX,0,TXArr[8]);
		ColocarPixel(desfaseX,desfaseY,TXArr[9]);
		ColocarPixel(desfaseX,desfaseY*2,TXArr[10]);
		ColocarPixel(desfaseX,desfaseY*3,TXArr[11]);
		
		ColocarPixel(0,0,TXArr[12]);
		ColocarPixel(0,desfaseY,TXArr[13]);
		ColocarPixel(0,desfaseY*2,TXArr[14]);
		ColocarPixel(0,desfaseY*3,TXArr[15]);
		
		result.Apply();
	}
	
	
	/// <summary>
	/// Only the translation terms set by TakeScreenShot are cleared; the zoom in m00 and m11 stays.
	/// </summary>
	public void ResetProjection(){
		UsedProjection.m03=0;
		UsedProjection.m13=0;
	}
	
	
	
}
