/*
 * Lets the player drag, pinch-scale and twist the Mecka transform with touches that start on the
 * object named PivotMonster. A first touch on it records the start points and switches to
 * one-finger dragging. A second touch then records the finger distance, angle, scale and rotation
 * and switches to two-finger mode. Each frame applies offsets against these recorded starts, and
 * lifting all fingers clears the mode.
 */
using UnityEngine;

public class PomerajMecku : MonoBehaviour
{
    private bool JedanDole;
    private bool DvaDole;
    public Transform Mecka;
    private string rez;
    private Vector3 PozicijaPrviTouch;
    private Vector3 PozicijaDrugiTouch;
    private Vector3 PocetnaPozicijaMecka;
    private float PocetnoRastojanje;
    private float pocetnaDuzina;
    private float pocetnaVisina;
    private float PocetnaRotacija;
    private float PocetniUgao;
    private float PocetniScale = 2;

    void Start()
    {
        PocetnaRotacija = Mecka.rotation.eulerAngles.z;
    }
    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < Input.touchCount; i ++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                if (i == 0)
                {
                    // A second finger counts only if the first touch hit PivotMonster, because rez
                    // is kept until all touches end.
                    rez = RaycastFunct(Input.mousePosition);
                    if (rez == "PivotMonster")
                    {
                        PozicijaPrviTouch = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                        PocetnaPozicijaMecka = Mecka.position;
                        PocetniScale = Mecka.localScale.x;
                        JedanDole = true;
                    }
                }
                else if (i == 1)
                {
                    if (rez == "PivotMonster")
                    {
                        PozicijaDrugiTouch = Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position);
                        pocetnaDuzina = PozicijaDrugiTouch.x - PozicijaPrviTouch.x;
                        pocetnaVisina = PozicijaDrugiTouch.y - PozicijaPrviTouch.y;
                        // Atan2 returns radians, and multiplying by 180/PI turns the
                        // finger-to-finger direction into degrees to match eulerAngles.
                        PocetniUgao = (Mathf.Atan2(pocetnaVisina, pocetnaDuzina) * 180) / Mathf.PI;
                        PocetnoRastojanje = Vector3.Distance(PozicijaPrviTouch, PozicijaDrugiTouch);
                        PocetniScale = Mecka.localScale.x;
                        PocetnaRotacija = Mecka.rotation.eulerAngles.z;
                        JedanDole = false;
                        DvaDole = true;
                    }
                }
            }
        }
        if (Input.touchCount == 0)
        {
            PocetniScale = Mecka.localScale.x;
            JedanDole = false;
            DvaDole = false;
            rez = string.Empty;
        }
        if (JedanDole == true)
        {
            Mecka.position = PocetnaPozicijaMecka + (Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position) - PozicijaPrviTouch);
        }
        else if (DvaDole == true && Input.touchCount > 1)
        {
            // Scale grows with the finger spread relative to the start: fingers that began 2 units
            // apart at scale 1 and are now 4 apart give 4*1/2 = 2, which is then clamped to
            // 0.5..20. If only one finger remains after a pinch, neither branch runs and the
            // object stays put until all fingers lift.
            float SdrugeTacke = Vector3.Distance(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position));
            float Skala = (SdrugeTacke * PocetniScale) / PocetnoRastojanje;
            Skala = Mathf.Clamp(Skala, 0.5f, 20.0f);
            Mecka.localScale = new Vector3(Skala, Skala, 1);
            Debug.Log("Unity:Skaliranje");

            Vector3 tacka1 = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector3 tacka2 = Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position);
            Debug.Log("Unity:Pomeranje");
            Mecka.position = PocetnaPozicijaMecka + (tacka1 - PozicijaPrviTouch);

            float duzina = tacka2.x - tacka1.x;
            float visina = tacka2.y - tacka1.y;
            Debug.Log("Unity:Rotacija");
            float ugao = (Mathf.Atan2(visina, duzina) * 180) / Mathf.PI;
            // Rotation adds the change in finger angle to the starting rotation: fingers that
            // started level (0°) and now stand one directly above the other (90°) turn the object
            // by 90°.
            Mecka.rotation = Quaternion.Euler(0, 0, PocetnaRotacija + (ugao - PocetniUgao));
        }
    }

    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
}
