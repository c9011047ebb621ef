/*
 * Drives a vertical scroll knob and a draggable list container that move together: the knob's
 * local Y maps to a 0–1 value, and the container's offset is that value times
 * PodesiMoreGamesWWW.pomRangeY. On mouse-down it decides whether the press landed on the knob or
 * on the container. While the button is held, dragging either one moves the other, and mouse-up
 * ends both drags. The static bDisableCLick flag lets PodesiMoreGamesWWW tell a real banner click
 * from the end of a drag. Start must find the container under MeniMoreGames before Update runs.
 */
using UnityEngine;

public class MGSlider : MonoBehaviour {

    Transform mg_holder;
    Transform mg_slider;
    public float _SliderVal = 0;
    /// <summary>
    /// The setter maps the value linearly from the top of the track to the bottom: 0 gives MaxPosY
    /// and 1 gives MinPosY. With the defaults, 0.5 gives 3.5 - 7 * 0.5 = 0. The value is not
    /// clamped here, and x and z are kept.
    /// </summary>
    public float SliderVal
    {
        get { return this._SliderVal; }
        set
        {
            this._SliderVal = value;
            float posY = (MaxPosY) - (MaxPosY - MinPosY) * value;
            Vector3 sliderPos = transform.localPosition;
            transform.localPosition = new Vector3(sliderPos.x, posY, sliderPos.z);
        }
    }
    bool isSliderOver = false;
    bool isContainerOver = false;

    float posX = 10.5f;
    public float MinPosY = -3.5f;
    public float MaxPosY = 3.5f;
    public static bool bDisableCLick = false;
    Vector3 contMouseClick = Vector3.zero;
    Vector3 contMouseClickPos = Vector3.zero;

    public GameObject MeniMoreGames;


	// Use this for initialization
	void Start () {
        mg_holder = MeniMoreGames.transform.FindChild("MG_Container");
        mg_slider = MeniMoreGames.transform.FindChild("klizac");
	}



    // Update is called once per frame
    void Update()
    {
 
        if (Input.GetMouseButtonDown(0))
        {

            Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The knob has priority. The container is tested only when the press missed the knob.
            if (!isContainerOver)
            {
                isSliderOver = GetComponent<Collider2D>().OverlapPoint(worldPoint);
            }

            if (!isSliderOver)
            {
                isContainerOver = mg_holder.GetComponent<Collider2D>().OverlapPoint(worldPoint);
                if (isContainerOver)
                {
                    // A press on the container starts out marked as a drag. The flag is recomputed
                    // from the pointer's distance every frame while the button is held.
                    bDisableCLick = true;
                    contMouseClick = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    contMouseClickPos = mg_holder.localPosition;
                }
            }

        }

        if (isSliderOver)
        {
            // Y is measured from the parent's world position and clamped to [MinPosY, MaxPosY].
            float posY = Camera.main.ScreenToWorldPoint(Input.mousePosition).y - transform.parent.position.y;
            if (posY > MaxPosY)
            {
                posY = MaxPosY;
            }
            if (posY < MinPosY)
            {
                posY = MinPosY;
            }
            transform.localPosition = new Vector3(posX, posY, -4);
            // This simplifies to (MaxPosY - y) / (MaxPosY - MinPosY), the inverse of the SliderVal
            // setter: y 3.5 gives 0, 0 gives 0.5, and -3.5 gives 1.
            _SliderVal = ((MaxPosY - MinPosY) + (MinPosY - transform.localPosition.y)) / (MaxPosY - MinPosY);
            // pomRangeY is 0 when every row fits, so the container is then left where it is.
            if (PodesiMoreGamesWWW.pomRangeY > 0) mg_holder.localPosition = new Vector3(0, PodesiMoreGamesWWW.pomRangeY * _SliderVal, 0);



        }

        if (isContainerOver)
        {
            // The container follows the pointer's vertical movement since the press, starting from
            // where the container was at the press.
            float posY = Camera.main.ScreenToWorldPoint(Input.mousePosition).y - contMouseClick.y;
            

            mg_holder.localPosition = new Vector3(0, contMouseClickPos.y + posY, 0);
            // The container's offset is turned back into a fraction of the range and clamped to
            // [0, 1]. SliderVal then moves the knob, and the next step snaps the container back
            // inside the range.
            float val = mg_holder.localPosition.y / PodesiMoreGamesWWW.pomRangeY;

            if (val > 1) val = 1;
            if (val < 0) val = 0;
            SliderVal = val;
            if (PodesiMoreGamesWWW.pomRangeY > 0) mg_holder.localPosition = new Vector3(0, PodesiMoreGamesWWW.pomRangeY * _SliderVal, 0);

            Vector3 k = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Movement of more than 0.1 world units from the press point marks a drag, so a
            // release after it won't open a link.
            if (Vector3.Distance(k, contMouseClick) > 0.1f) bDisableCLick = true;
            else bDisableCLick = false;
        }

        // Only the drag flags are cleared here. bDisableCLick keeps its last computed value.
        if (Input.GetMouseButtonUp(0))
        {

            isSliderOver = false;
            isContainerOver = false;

        }


	}
}
