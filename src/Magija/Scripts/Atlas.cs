/*
 * Maps a quad's UVs onto one rectangle of a Tiles-by-Tiles texture atlas, then removes itself;
 * with Tiles 8, kolona 2, red 3 and size 1, u spans 0.25–0.375 and v spans 0.375–0.5.
 */
using UnityEngine;

public class Atlas : MonoBehaviour
{

    public float red;
    public float kolona;
    public float duzina = 1;
    public float visina = 1;
    public float Tiles = 8;
    Vector2 uvv1;
    Vector2 uvv2;
    Vector2 uvv3;
    Vector2 uvv4;

    void Start()
    {
        uvv1.x = kolona * (1 / Tiles); uvv1.y = red * (1 / Tiles);
        uvv2.x = (kolona + duzina) * (1 / Tiles); uvv2.y = red * (1 / Tiles);
        uvv3.x = (kolona + duzina) * (1 / Tiles); uvv3.y = (red + visina) * (1 / Tiles);
        uvv4.x = kolona * (1 / Tiles); uvv4.y = (red + visina) * (1 / Tiles);

        GetComponent<MeshFilter>().mesh.uv = new Vector2[] { uvv1, uvv2, uvv4, uvv3 };
        Destroy(this);
    }
}
