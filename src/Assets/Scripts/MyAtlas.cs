/*
 * Refresh points the mesh's UVs at a block of cells in a Tiles×Tiles texture grid. u runs from
 * kolona1/Tiles to (kolona1+duzina)/Tiles and v from red1/Tiles to (red1+visina)/Tiles. For
 * example, Tiles 8, row 2, column 3 and size 1 give u 0.375–0.5 and v 0.25–0.375.
 */
using UnityEngine;

public class MyAtlas: MonoBehaviour {

    public static int red;
    public static int kolona;
    public int duzina = 1;
    public int visina = 1;
    public float Tiles = 8;
    Vector2 uvv1;
    Vector2 uvv2;
    Vector2 uvv3;
    Vector2 uvv4;
    public void Refresh ( int red1, int kolona1 )
    {
        uvv1.x = kolona1 * (1f / Tiles);
        uvv1.y = red1 * (1f / Tiles);
     

        uvv2.x = (kolona1 + duzina) * (1f / Tiles);
        uvv2.y = red1 * (1f / Tiles);
      

        uvv3.x = (kolona1 + duzina)  * (1f / Tiles);
        uvv3.y = (red1 + visina)* (1f / Tiles);
     

        
        uvv4.x = kolona1* (1f / Tiles);
        uvv4.y = (red1 + visina) *(1f / Tiles);
     
        
        
        // The UV order must match the mesh's four vertices: bottom-left, bottom-right, top-left,
        // top-right.
        GetComponent<MeshFilter>().mesh.uv = new Vector2[] { uvv1, uvv2, uvv4, uvv3 };
        
       
    }
}
