/*
 * Runs a two-sided grid puzzle on a larger board. Arrow keys move a black circle inside the left
 * half and, mirrored, a white circle inside the right half, and each circle can push boxes from
 * its own item array. Update converts a key press into direction codes, probes the destination
 * cell, settles pushes, blocks and X-tile hits, then applies the moves. When a circle does not
 * move, the cell it already occupies is also checked for its flag, so one circle can wait on its
 * flag while the other arrives. An X-tile hit reloads the scene, both circles on flags calls win,
 * and Space then loads the next level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Lvl6Script : MonoBehaviour
{
    /// <summary>
    /// Inspector references. Start, win and Update use them directly, so each must be assigned.
    /// </summary>
    [SerializeField] private GameObject whiteCircle;
    [SerializeField] private GameObject blackCircle;
    [SerializeField] private GameObject BFlag;
    [SerializeField] private GameObject WFlag;
    [SerializeField] private GameObject green;
    [SerializeField] private GameObject congrats;
    [SerializeField] private GameObject blackXTile;
    [SerializeField] private GameObject whiteXTile;
    [SerializeField] private GameObject BBox1;
    [SerializeField] private GameObject BBox2;
    [SerializeField] private GameObject BBox3;
    [SerializeField] private GameObject BBox4;
    [SerializeField] private GameObject BBox5;
    [SerializeField] private GameObject BBox6;
    [SerializeField] private GameObject WBox;
    [SerializeField] private GameObject canvas;

    /// <summary>
    /// Current circle coordinates, refreshed each unwon frame for the arrow-key bounds tests.
    /// </summary>
    public float blackY;
    public float blackX;
    public float whiteY;
    public float whiteX;
    /// <summary>
    /// One grid step is 0.32 units; direction codes map 1 to right, 2 to left, 3 to up and 4 to
    /// down.
    /// </summary>
    private Vector3 down = new Vector3(0, -0.32f);
    private Vector3 up = new Vector3(0, 0.32f);
    private Vector3 left = new Vector3(-0.32f, 0);
    private Vector3 right = new Vector3(0.32f, 0);

    //arrays of objects
    public GameObject[] black_objects = new GameObject[8];
    /// <summary>
    /// black_objects holds flag, X tile and six boxes in slots 0 to 7; white_objects holds flag, X
    /// tile and one box in slots 0 to 2. A slot becomes null when its box drops onto an X tile, so
    /// every scan skips nulls.
    /// </summary>
    public GameObject[] white_objects = new GameObject[3];

    /// <summary>
    /// Set by win; afterwards arrows are ignored and Update only waits for Space or Escape.
    /// </summary>
    public bool hasWon;

    /// <summary>
    /// Black is kept to -border_x &lt; x &lt; 0, white to 0 &lt; x &lt; border_x, both to -border_y
    /// &lt; y &lt; border_y.
    /// </summary>
    public float border_x = 1.76f;
    public float border_y = 0.8f;

    /// <summary>
    /// Hides the win effects until win shows them, and fills the item arrays every Update scan
    /// relies on.
    /// </summary>
    void Start()
    {
        green.gameObject.SetActive(false);
        congrats.gameObject.SetActive(false);
        canvas.gameObject.SetActive(false);

        hasWon = false;

        // The black array holds whiteXTile and the white array holds blackXTile; Update recognises
        // them by names containing "whiteX" and "blackX".
        black_objects[0] = BFlag;
        black_objects[1] = whiteXTile;
        black_objects[2] = BBox1;
        black_objects[3] = BBox2;
        black_objects[4] = BBox3;
        black_objects[5] = BBox4;
        black_objects[6] = BBox5;
        black_objects[7] = BBox6;

        white_objects[0] = WFlag;
        white_objects[1] = blackXTile;
        white_objects[2] = WBox;

    }

    // Update is called once per frame
    void Update()
    {
        // Escape requests the level-select scene; with no return here, the rest of this Update
        // still runs.
        if (Input.GetKeyDown(KeyCode.Escape))
        {//on exit button:
            SceneManager.LoadScene("Level Select");
        }

        // After a win no movement is processed; Space loads the following level.
        if (hasWon == true)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                SceneManager.LoadScene("Level7");
            }
        }
        else
        {
            blackY = blackCircle.transform.position.y;
            blackX = blackCircle.transform.position.x;
            whiteY = whiteCircle.transform.position.y;
            whiteX = whiteCircle.transform.position.x;

            // Direction codes for this frame; 0 means no move.
            int movementVariableWhite = 0;
            int movementVariableBlack = 0;

            // Arrows are mirrored: Down moves black down and white up. The destination must lie
            // more than 0.01 inside the border; with border_y = 0.8, black at y = -0.32 gives
            // -0.65 > -0.8 and moves to -0.64, but from -0.64 the test gives -0.97 and black
            // stays.
            if (Input.GetKeyDown(KeyCode.DownArrow))
            { //black movement only inside of black box
                if (blackY - 0.33f > -border_y)
                {
                    movementVariableBlack = 4;
                }
                //white movement only inside of white box
                if (whiteY + 0.33f < border_y)
                {
                    movementVariableWhite = 3;
                }
            }
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                if (blackY + 0.33f < border_y)
                {
                    movementVariableBlack = 3;
                }
                if (whiteY - 0.33f > -border_y)
                {
                    movementVariableWhite = 4;
                }
            }
            // Left moves black left and white right, each against its outer x border.
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                if (blackX - 0.33f > -border_x)
                {
                    movementVariableBlack = 2;
                }
                if (whiteX + 0.33f < border_x)
                {
                    movementVariableWhite = 1;
                }
            }
            // Right moves black right and white left, both stopped by the divider at x = 0. With
            // several arrows pressed at once, the last block here sets the code.
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                if (blackX + 0.33f < 0)
                {
                    movementVariableBlack = 1;
                }
                if (whiteX - 0.33f > 0)
                {
                    movementVariableWhite = 2;
                }
            }

            // Destination codes: 0 nothing, 1 flag, 2 X tile, 3 box; b and w say whether each
            // circle will step.
            int whatToMoveBlack = 0;
            int whatToMoveWhite = 0;
            bool b = true;
            bool w = true;

            ////////BLACK PART////////
            if (movementVariableBlack != 0)
            {
                // Empty GameObject used as a probe one step ahead of black.
                GameObject temp = new GameObject(); //this will hold a slightly altered version of black movement variables

                temp.transform.position = blackCircle.transform.position;

                switch (movementVariableBlack)
                {
                    case 1:
                        temp.transform.position += right;
                        break;
                    case 2:
                        temp.transform.position += left;
                        break;
                    case 3:
                        temp.transform.position += up;
                        break;
                    case 4:
                        temp.transform.position += down;
                        break;
                }

                //loops through each black signifier in black box
                foreach (GameObject thing in black_objects)
                {
                    if (thing != null)
                    {
                        // Unity's Vector3 == compares approximately, so positions reached by
                        // repeated 0.32 steps still match placed items.
                        if (temp.transform.position == thing.transform.position)
                        {
                            // temp now refers to the matched item, so the box branch below moves
                            // the actual box.
                            temp = thing; //make temp the object black moving agent is on

                            // Checks run in order, so a later match overrides an earlier one, and
                            // among items sharing the cell the last in the array decides.
                            if (thing.name.Contains("Flag"))
                            {
                                whatToMoveBlack = 1;
                            }
                            if (thing.name.Contains("whiteX"))
                            {
                                whatToMoveBlack = 2;
                            }
                            if (thing.name.Contains("Box"))
                            {
                                whatToMoveBlack = 3;
                            }
                        }
                    }

                }

                // An X tile keeps black in place; the reload further down resets the level.
                if (whatToMoveBlack == 2) //originally a whiteXcube
                {
                    b = false;
                }

                // Black tries to push the box one more step in the same direction.
                if (whatToMoveBlack == 3)
                {
                    // Second probe, one step beyond the box.
                    GameObject temp2 = new GameObject();

                    temp2.transform.position = temp.transform.position;

                    switch (movementVariableBlack)
                    {
                        case 1:
                            temp2.transform.position += right;
                            break;
                        case 2:
                            temp2.transform.position += left;
                            break;
                        case 3:
                            temp2.transform.position += up;
                            break;
                        case 4:
                            temp2.transform.position += down;
                            break;
                    }

                    // The box target must satisfy -border_x + 0.01 < x < 0 and -border_y + 0.1 < y
                    // < border_y - 0.01; with border_x = 1.76 and border_y = 0.8 that is x in
                    // (-1.75, 0) and y in (-0.7, 0.79), so a target y of -0.64 passes and -0.96
                    // fails.
                    if (temp2.transform.position.x > -border_x + .01 && (temp2.transform.position.x < 0 && temp2.transform.position.y > -border_y + .1) && temp2.transform.position.y < border_y-.01)
                    {
                        bool stayPut = true;
                        // The break below means only the first item found at the target cell
                        // decides.
                        foreach (GameObject black in black_objects)
                        {
                            if (black != null)
                            {
                                if (temp2.transform.position == black.transform.position)
                                {
                                    // A box pushed onto the X tile is hidden and its slot cleared
                                    // (color 0 for black); the X tile stays and black moves into
                                    // the freed cell.
                                    if (black.name.Contains("whiteX"))
                                    {
                                        temp.gameObject.SetActive(false);
                                        removeObject(temp, 0);

                                        stayPut = false;

                                    }
                                    // A second box blocks the push, so neither box nor black
                                    // moves.
                                    if (black.name.Contains("Box"))
                                    {
                                        stayPut = false;

                                        b = false;
                                    }
                                    // Any other item, such as the flag, leaves stayPut true and
                                    // the box slides onto it.
                                    break;
                                }
                            }
                        }
                        // The box moves to the probe cell and black follows, since b is still
                        // true.
                        if (stayPut == true)
                        {

                            temp.transform.position = temp2.transform.position;
                        }
                    }
                    else
                    {

                        // The box would leave black's half, so black stays too.
                        b = false;
                    }

                    // Removes the second probe once the push is settled.
                    Destroy(temp2);

                }

            }
            ////////WHITE PART////////
            if (movementVariableWhite != 0)
            {
                // White follows the same steps as black, with white_objects, right-half bounds and
                // names containing "blackX".
                GameObject temp = new GameObject();

                temp.transform.position = whiteCircle.transform.position;

                switch (movementVariableWhite)
                {
                    case 1:
                        temp.transform.position += right;
                        break;
                    case 2:
                        temp.transform.position += left;
                        break;
                    case 3:
                        temp.transform.position += up;
                        break;
                    case 4:
                        temp.transform.position += down;
                        break;
                }

                //loops through each white signifier in white box
                foreach (GameObject thing in white_objects)
                {
                    if (thing != null)
                    {
                        if (temp.transform.position == thing.transform.position)
                        {
                            temp = thing; //make temp the object white moving agent is on

                            if (thing.name.Contains("Flag"))
                            {
                                whatToMoveWhite = 1;
                            }
                            if (thing.name.Contains("blackX"))
                            {
                                whatToMoveWhite = 2;
                            }
                            // White box names are accepted with either a capital or lower-case b.
                            if (thing.name.Contains("Box") || thing.name.Contains("box"))
                            {
                                whatToMoveWhite = 3;
                            }
                        }
                    }
                }
                if (whatToMoveWhite == 2) //originally a blackXcube
                {
                    w = false;
                }
                if (whatToMoveWhite == 3)
                {
                    GameObject temp2 = new GameObject();

                    temp2.transform.position = temp.transform.position;

                    switch (movementVariableWhite)
                    {
                        case 1:
                            temp2.transform.position += right;
                            break;
                        case 2:
                            temp2.transform.position += left;
                            break;
                        case 3:
                            temp2.transform.position += up;
                            break;
                        case 4:
                            temp2.transform.position += down;
                            break;
                    }

                    // White's box target must satisfy 0 < x < border_x - 0.01 and -border_y + 0.01
                    // < y < border_y - 0.01, that is x in (0, 1.75) and y in (-0.79, 0.79).
                    if (temp2.transform.position.x > 0  && temp2.transform.position.x < border_x-.01 && temp2.transform.position.y > -border_y +.01 && temp2.transform.position.y < border_y-.01)
                    {
                        bool stayPut = true;
                        foreach (GameObject white in white_objects)
                        {
                            if (white != null)
                            {
                                if (temp2.transform.position == white.transform.position)
                                {
                                    if (white.name.Contains("blackX"))
                                    {
                                        temp.gameObject.SetActive(false);
                                        // color 1 makes removeObject search white_objects.
                                        removeObject(temp, 1);

                                        stayPut = false;

                                    }
                                    if (white.name.Contains("Box") || white.name.Contains("box"))
                                    {

                                        // A second box blocks the push and white stays.
                                        stayPut = false;

                                        w = false;
                                    }
                                    break;
                                }
                            }
                        }
                        if (stayPut == true)
                        {

                            temp.transform.position = temp2.transform.position;
                        }
                    }
                    else
                    {
                        // A push out of white's half leaves white in place.
                        w = false;
                    }

                    Destroy(temp2);
                }
            }

            //actually move the thing

            if (b == true)
            {
                // Applies black's step; only a code of 0 reaches the default branch.
                switch (movementVariableBlack)
                {
                    case 1:
                        blackCircle.transform.position += right;
                        break;
                    case 2:
                        blackCircle.transform.position += left;
                        break;
                    case 3:
                        blackCircle.transform.position += up;
                        break;
                    case 4:
                        blackCircle.transform.position += down;
                        break;
                    // Code 0 means black did not move, either because no arrow was pressed or the
                    // border test failed, so its current cell is checked and a flag there sets
                    // code 1. For example, pressing Left while black sits on its flag at the left
                    // edge gives code 0 here, then 1.
                    default:
                        foreach (GameObject thing in black_objects)
                        {
                            if (thing != null)
                            {
                                if (blackCircle.transform.position == thing.transform.position)
                                {
                                    if (thing.name.Contains("Flag"))
                                    {
                                        whatToMoveBlack = 1;
                                    }
                                }
                            }

                        }
                        break;
                }
            }

            // A failed push leaves black on its current cell, so that cell is checked for the flag
            // too; an X-tile hit keeps code 2 and still resets.
            if (b == false && whatToMoveBlack == 3)
            {
                foreach (GameObject thing in black_objects)
                {
                    if (thing != null)
                    {
                        if (blackCircle.transform.position == thing.transform.position)
                        {
                            if (thing.name.Contains("Flag"))
                            {
                                whatToMoveBlack = 1;
                            }
                        }
                    }

                }
            }

            // Applies white's step; only a code of 0 reaches the default branch.
            if (w == true)
            {
                switch (movementVariableWhite)
                {
                    case 1:
                        whiteCircle.transform.position += right;
                        break;
                    case 2:
                        whiteCircle.transform.position += left;
                        break;
                    case 3:
                        whiteCircle.transform.position += up;
                        break;
                    case 4:
                        whiteCircle.transform.position += down;
                        break;
                    // White did not move, so a flag under its current cell sets code 1.
                    default:
                        foreach (GameObject thing in white_objects)
                        {
                            if (thing != null)
                            {
                                if (whiteCircle.transform.position == thing.transform.position)
                                {
                                    if (thing.name.Contains("Flag"))
                                    {
                                        whatToMoveWhite = 1;
                                    }
                                }
                            }

                        }
                        break;
                }
            }

            // Runs whenever white requested a move but was held back, whether by a box, the border
            // or an X tile, and checks its current cell for the flag.
            if (w == false && movementVariableWhite != 0)
            {
                foreach (GameObject thing in white_objects)
                {
                    if (thing != null)
                    {
                        if (whiteCircle.transform.position == thing.transform.position)
                        {
                            if (thing.name.Contains("Flag"))
                            {
                                whatToMoveWhite = 1;
                            }
                        }
                    }

                }
            }

            // Hitting either X tile reloads this level, restoring its starting layout.
            if (whatToMoveBlack == 2 || whatToMoveWhite == 2)
            {
                SceneManager.LoadScene("Level6"); //reset
            }

            // With stationary circles also checked, the win fires when both codes end at 1, such
            // as black resting on its flag while white steps onto its own.
            if (whatToMoveBlack == 1 && whatToMoveWhite == 1)
            {
                win();
            }
        }
    }
    /// <summary>
    /// Records the win and shows the effect, message and canvas hidden in Start.
    /// </summary>
    private void win()
    {
        //toggle win effect and flag
        //toggle win pop up
        hasWon = true;
        green.gameObject.SetActive(true);
        congrats.gameObject.SetActive(true);
        canvas.gameObject.SetActive(true);


    }
    /// <summary>
    /// Clears the first slot in the chosen array (black for color 0, white otherwise) whose item
    /// sits at temp's position and whose name contains "Box" or "box", then returns. Flags or X
    /// tiles at the same position are passed over, and nothing changes if no box matches.
    /// </summary>
    private void removeObject(GameObject temp, int color)
    {
        if (color == 0)
        {
            for (int i = 0; i < black_objects.Length; i++)
            {
                if (black_objects[i] != null)
                {
                    if (black_objects[i].transform.position == temp.transform.position)
                    {
                        if (black_objects[i].name.Contains("Box") || black_objects[i].name.Contains("box"))
                        {
                            black_objects[i] = null;
                            return;
                        }
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < white_objects.Length; i++)
            {
                if (white_objects[i] != null)
                {
                    if (white_objects[i].transform.position == temp.transform.position)
                    {
                        if (white_objects[i].name.Contains("Box") || white_objects[i].name.Contains("box"))
                        {
                            white_objects[i] = null;
                            return;
                        }
                    }
                }
            }
        }
    }
}
