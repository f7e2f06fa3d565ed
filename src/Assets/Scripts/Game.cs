/*
 * Runs a mirrored two-circle grid puzzle. Each arrow press moves the black circle one 0.32 step in
 * the arrow's direction and the white circle one step the opposite way, each kept inside its own
 * bounds. Start hides the win display and puts the flags into the lookup arrays. Update reads keys
 * every frame until both circles sit on their flags at the same moment. win then sets hasWon, and
 * from then on Update only waits for Escape or Space to change scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Game : MonoBehaviour
{
    /// <summary>
    /// One grid step is 0.32 units. The bound checks below test 0.33 ahead, so a step that would
    /// land on the border is refused: at y = -0.16 with border_y 0.48, a step down would reach
    /// -0.48, and -0.16 - 0.33 = -0.49 is not above -0.48.
    /// </summary>
    Vector3 down = new Vector3(0, -0.32f);
    Vector3 up = new Vector3(0, 0.32f);
    Vector3 left = new Vector3(-0.32f,0);
    Vector3 right = new Vector3(0.32f, 0);

    [SerializeField] private GameObject whiteCircle;
    [SerializeField] private GameObject blackCircle;
    [SerializeField] private GameObject flag;
    [SerializeField] private GameObject flag1;
    [SerializeField] private GameObject green;
    [SerializeField] private GameObject congrats;
    [SerializeField] private GameObject canvas;
    /// <summary>
    /// These are refreshed from the transforms at the start of each unfinished frame. All bound
    /// checks read these values, so two arrows pressed in one frame are both judged from the
    /// position before either move.
    /// </summary>
    public float blackY;
    public float blackX;
    public float whiteY;
    public float whiteX;
    /// <summary>
    /// Start writes slot 0, so each array needs at least one slot. Any extra slot must hold an
    /// object too, because the win loop reads every element's transform.
    /// </summary>
    public GameObject[] black_objects = new GameObject[1];
    public GameObject[] white_objects = new GameObject[1];
    public float border_x = 0.8f;
    public float border_y = 0.48f;

    public bool hasWon;
    void Start()
    {
        // The win display starts hidden; only win turns these three objects back on.
        green.gameObject.SetActive(false);
        congrats.gameObject.SetActive(false);
        canvas.gameObject.SetActive(false);
        hasWon = false;
        black_objects[0] = flag;
        white_objects[0] = flag1;

    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // LoadScene does not end this method, so the rest of Update still runs in this frame.
            SceneManager.LoadScene("Level Select");
        }
        // Once won, all movement stops and only Space does anything, loading Scene2.
        if (hasWon)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                SceneManager.LoadScene("Scene2");
                
            }
        } else
        {

            // Snapshot taken before any move, so each bound check below sees where the circle was
            // at the start of the frame.
            blackY = blackCircle.transform.position.y;
            blackX = blackCircle.transform.position.x;
            whiteY = whiteCircle.transform.position.y;
            whiteX = whiteCircle.transform.position.x;

            // Down moves black down and white up, and each circle is checked on its own, so one
            // may move while the other is blocked. With border_y 0.48, white at 0.16 refuses to go
            // up because 0.16 + 0.33 = 0.49 is not below 0.48.
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                if (blackY - 0.33f > -border_y)
                {
                    blackCircle.transform.position += down;
                }
                if (whiteY + 0.33f < border_y)
                {
                    whiteCircle.transform.position += up;
                }
            }
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                if (blackY + 0.33f < border_y)
                {
                    blackCircle.transform.position += up;
                }
                if (whiteY - 0.33f > -border_y)
                {
                    whiteCircle.transform.position += down;
                }
            }
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                if (blackX - 0.33f > -border_x)
                {
                    blackCircle.transform.position += left;
                }
                if (whiteX + 0.33f < border_x)
                {
                    whiteCircle.transform.position += right;
                }
            }
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                // Right is limited by 0 rather than border_x, which keeps black on the negative-x
                // half and white on the positive-x half. Black at x = -0.16 cannot move right
                // since -0.16 + 0.33 = 0.17 is not below 0.
                if (blackX + 0.33f < 0)
                {
                    blackCircle.transform.position += right;
                }
                if (whiteX - 0.33f > 0)
                {
                    whiteCircle.transform.position += left;
                }
            }
            // A status becomes 1 when that circle's current position equals an object whose name
            // contains "flag". Unity's Vector3 equality allows tiny float differences, so
            // positions reached by repeated 0.32 steps still match.
            int l1status = 0;
            int l2status = 0;
            foreach (GameObject gf in black_objects)
            {
                if ((blackCircle.transform.position == gf.transform.position) && (gf.name.Contains("flag")))
                {
                    l1status = 1;
                }
            }
            foreach (GameObject gf in white_objects)
            {
                if ((whiteCircle.transform.position == gf.transform.position) && (gf.name.Contains("flag")))
                {
                    l2status = 1;
                }
            }
            // Both circles must be on their flags in the same frame; one circle alone on its flag
            // keeps play going.
            if (l1status == 1 && l2status == 1)
            {
                win();
            }
        }

    
    
    }
    /// <summary>
    /// Sets hasWon first so later frames take the Space branch, then shows the three objects Start
    /// hid.
    /// </summary>
    private void win()
    {
        hasWon = true;
        green.gameObject.SetActive(true);
        congrats.gameObject.SetActive(true);
        canvas.gameObject.SetActive(true);
    }
}
