/*
 * Runs one puzzle level in which the arrow keys move a black circle on the left half of the board
 * and a white circle on the right half as mirror images. Update reads a key and works out each
 * circle's target cell one step away. It then looks up what that circle's own object array holds
 * there (a flag, an X tile or a box), pushes or absorbs boxes, and only then moves the circles
 * that are free to move. Stepping toward an X tile reloads the level, while both circles standing
 * on their flags in the same frame calls win. Start must fill the two arrays before Update runs,
 * because every lookup and removeObject work only through them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Lvl7Script : MonoBehaviour {

    /// <summary>
    /// Scene objects assigned in the Inspector; the circles and boxes are moved by setting their
    /// transform positions directly.
    /// </summary>
    [SerializeField] GameObject whiteCircle;
    [SerializeField] GameObject blackCircle;
    /// <summary>
    /// Update never searches these fields directly; Start copies them into black_objects and
    /// white_objects.
    /// </summary>
    [SerializeField] GameObject BFlag;
    [SerializeField] GameObject WFlag;
    /// <summary>
    /// green, congrats and canvas are hidden in Start and shown together by win.
    /// </summary>
    [SerializeField] GameObject green;
    [SerializeField] GameObject congrats;
    [SerializeField] GameObject blackXTile;
    [SerializeField] GameObject whiteXTile;
    [SerializeField] GameObject BBox;
    [SerializeField] GameObject WBox1;
    [SerializeField] GameObject WBox2;
    [SerializeField] GameObject canvas;

    /// <summary>
    /// One grid step is .32 units; circles, probes and pushed boxes all move by these vectors, so
    /// their positions stay on a shared grid and can be matched with ==.
    /// </summary>
    private Vector3 down = new Vector3(0, -.32f);
    private Vector3 up = new Vector3(0, .32f);
    private Vector3 left = new Vector3(-.32f, 0);
    private Vector3 right = new Vector3(.32f, 0);

    /// <summary>
    /// Copies of the circles' positions, refreshed at the start of every frame before a win and
    /// used for the border tests on key presses.
    /// </summary>
    public float blackY, blackX, whiteY, whiteX;
    /// <summary>
    /// Set by win; once true, Update skips all movement and only Escape still does anything.
    /// </summary>
    public bool hasWon;

    /// <summary>
    /// removeObject sets a slot to null when its box is absorbed; every loop skips null slots, so a
    /// removed box can no longer be found, pushed or removed again.
    /// </summary>
    public GameObject[] black_objects = new GameObject[3];
    public GameObject[] white_objects = new GameObject[4];

    /// <summary>
    /// Half-width and half-height of the board; the outer borders for both circles, with x = 0
    /// acting as the inner wall between the two halves.
    /// </summary>
    public float border_x = 1.12f;
    public float border_y = .8f;

    // Start is called before the first frame update
    void Start() {
        // Victory visuals and the instructions canvas start hidden; win turns all three back on.
        green.gameObject.SetActive(false);
        congrats.gameObject.SetActive(false);
        //deactivate instructions
        canvas.gameObject.SetActive(false);
        hasWon = false;
        // Slot order is flag, X tile, box for black and flag, X tile, two boxes for white;
        // removeObject only ever nulls slots whose names contain "Box" or "box", so the flag and X
        // tile stay searchable for the whole level.
        black_objects[0] = BFlag;
        black_objects[1] = whiteXTile;
        black_objects[2] = BBox;
        white_objects[0] = WFlag;
        white_objects[1] = blackXTile;
        white_objects[2] = WBox1;
        white_objects[3] = WBox2;
    }

    // Update is called once per frame
    void Update() {
        // Escape is checked before hasWon, so the player can leave the level even after winning.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            SceneManager.LoadScene("Level Select");
        }
        if (!hasWon) {

            // Positions are re-read each frame because the circles are moved directly further
            // down.
            blackY = blackCircle.transform.position.y;
            blackX = blackCircle.transform.position.x;
            whiteY = whiteCircle.transform.position.y;
            whiteX = whiteCircle.transform.position.x;
            // Direction codes for this frame, one per circle, with 0 meaning no key or a move that
            // would leave the circle's half. A later arrow block whose test passes overwrites an
            // earlier one, so with several arrows pressed in one frame the last passing block
            // wins.
            int white = 0;
            int black = 0;
            //IMPORTANT
            // 0 = No Movement
            // 1 = Cirlce moved Right
            // 2 = Cirlce moved Left
            // 3 = Cirlce           Up
            // 4 = Cirlce           Down

            if (Input.GetKeyDown(KeyCode.DownArrow)) {
                // The .33 margin is one .32 step plus .01 of slack. Example: blackY = -0.16 gives
                // -0.49 > -0.8, so black may move down to -0.48; from -0.48 the test gives -0.81,
                // which fails, so black stays put.
                if (blackY - .33f > -border_y) {
                    black = 4;
                }
                // White mirrors black vertically: the down arrow moves it up, so its limit is the
                // top border.
                if (whiteY + .33f < border_y) {
                    white = 3;
                }
            }
            if (Input.GetKeyDown(KeyCode.UpArrow)) {
                if (blackY + .33f < border_y) {
                    black = 3;
                }
                if (whiteY - .33f > -border_y) {
                    white = 4;
                }
            }
            // Left and right mirror too: black goes left while white goes right, each limited by
            // its own outer border.
            if (Input.GetKeyDown(KeyCode.LeftArrow)) {
                if (blackX - .33f > -border_x) {
                    black = 2;
                }
                if (whiteX + .33f < border_x) {
                    white = 1;
                }
            }
            if (Input.GetKeyDown(KeyCode.RightArrow)) {
                // For the right arrow the inner wall at x = 0 is the limit, which keeps black in x
                // < 0 and white in x > 0.
                if (blackX + .33f < 0.0f) {
                    black = 1;
                }
                if (whiteX - .33f > 0.0f) {
                    white = 2;
                }
            }

            // Flag = 1
            // X = 2
            // Box = 3
            // allows to remove x and box properly
            int obj_type_black = 0;
            // Type found at each circle's target cell: 0 nothing, 1 flag, 2 X tile, 3 box. These
            // values also drive the restart and win checks at the end of the frame.
            int obj_type_white = 0;
            // Cleared when an X tile, a box that cannot be pushed, or a box pushed off black's
            // half stops the circle.
            bool move_black = true;
            bool move_white = true;
            if (black != 0) {
                // tmp = X or Box
                GameObject b_tmp = new GameObject();
                // b_tmp starts as a new empty GameObject used as a probe one step from the circle;
                // if a black object sits on that cell, b_tmp is replaced by it so the box case can
                // move or hide it directly.
                b_tmp.transform.position = blackCircle.transform.position;
                switch (black) {
                    case 1:
                        {
                            b_tmp.transform.position += right;
                            break;
                        }
                    case 2:
                        {
                            b_tmp.transform.position += left;
                            break;
                        }
                    case 3:
                        {
                            b_tmp.transform.position += up;
                            break;
                        }
                    case 4:
                        {
                            b_tmp.transform.position += down;
                            break;
                        }
                }//can access objects directly from temp
                //identify type and position of objects
                foreach (GameObject obj in black_objects) {
                    if (obj != null) {
                        // A match needs probe and object to line up on the same .32 grid; Unity's
                        // Vector3 == only tolerates tiny float error, so an object placed off the
                        // grid is never found.
                        if (b_tmp.transform.position == obj.transform.position) {
                            b_tmp = obj;  //read
                            //black flag
                            if (obj.name.Contains("Flag"))
                                obj_type_black = 1;
                            //blackXSprite
                            if (obj.name.Contains("whiteX"))
                                obj_type_black = 2;

                            // The box test runs last, so a name that contains "Box" as well as
                            // "Flag" or "whiteX" counts as a box.
                            if (obj.name.Contains("Box"))
                                obj_type_black = 3;
                        }
                    }
                }
                //object is y or x
                switch (obj_type_black) {
                    // Moving toward an X tile cancels the move and leaves type 2 set, which
                    // reloads the level at the end of the frame.
                    case 2: //x
                        move_black = false;
                        break;
                    // Box case: the box is pushed one more step in the same direction, and the
                    // circle only follows if the box moves or is absorbed.
                    case 3: //block
                        {
                            //search for next object
                            //tmp_two = old b_tmp + movement direction
                            GameObject b_tmp_two = new GameObject();
                            // b_tmp_two is a second probe placed at the box's position plus the
                            // same step.
                            b_tmp_two.transform.position = b_tmp.transform.position;
                            switch (black) {
                                case 1: // right
                                    {
                                        b_tmp_two.transform.position += right;
                                        break;
                                    }
                                case 2: // left
                                    {
                                        b_tmp_two.transform.position += left;
                                        break;
                                    }
                                case 3: // up
                                    {
                                        b_tmp_two.transform.position += up;
                                        break;
                                    }
                                case 4: // down
                                    {
                                        b_tmp_two.transform.position += down;
                                        break;
                                    }
                            }
                            //check if tmp_two is within bounds before checking other objects position
                            if ((b_tmp_two.transform.position.x > (-border_x + .01) && b_tmp_two.transform.position.x < 0.0) && //x bounds
                                (b_tmp_two.transform.position.y > (-border_y + .1) && b_tmp_two.transform.position.y < (border_y - .01))) {  // y bounds

                                // by one block not having thier own objects, and by not being in the square,
                                //               we dont need to set tmp_two.transform.position nor tmp.transform.position


                                //compare tmp_two against all black and white object positions
                                //if white x, delete block, update block array
                                //if black x, stop block, set block position to currentblockposition+movementdirection (delete tmp)
                                //if no object, set block position to currentblockposition+movementdirection (delete tmp);
                                bool move = true;
                                // Reached only when the cell beyond the box lies inside black's
                                // area: x between -border_x + .01 and 0, y between -border_y + .1
                                // and border_y - .01. Because of the break, only the first object
                                // found on that cell is considered.
                                foreach (GameObject obj in black_objects) {
                                    if (obj != null) {
                                        if (b_tmp_two.transform.position == obj.transform.position) {
                                            // A box pushed onto the X tile is hidden and its slot
                                            // nulled by removeObject; move_black stays true, so
                                            // the circle still steps into the cell the box left.
                                            if (obj.name.Contains("whiteX")) {
                                                b_tmp.gameObject.SetActive(false);
                                                removeObject(b_tmp, 0);
                                                move = false;
                                            }
                                            // Two boxes in a row cannot be pushed, so neither the
                                            // box nor the circle moves.
                                            if (obj.name.Contains("Box")) {
                                                move = false;
                                                //dont move circle
                                                move_black = false;
                                            }
                                            break;
                                        }
                                    }
                                }
                                // move stays true when the cell is empty or holds the flag, since
                                // neither name test matches, and the box is then placed on that
                                // cell.
                                if (move) {
                                    b_tmp.transform.position = b_tmp_two.transform.position;
                                }

                            }
                            else {
                                // A push that would carry the box past the outer border or the
                                // centre line stops the circle as well.
                                move_black = false;
                            }
                            // The second probe is needed only for the lookup, so it is destroyed
                            // before the case ends.
                            Destroy(b_tmp_two);
                            break;
                        }
                    default: break;
                }
            }
            if (white != 0) {
                // tmp = X or Box
                GameObject w_tmp = new GameObject();
                // The white side repeats the black logic with white_objects, blackX as its hazard,
                // and boxes matched by either "Box" or "box".
                w_tmp.transform.position = whiteCircle.transform.position;
                switch (white) {
                    case 1:
                        {
                            w_tmp.transform.position += right;
                            break;
                        }
                    case 2:
                        {
                            w_tmp.transform.position += left;
                            break;
                        }
                    case 3:
                        {
                            w_tmp.transform.position += up;
                            break;
                        }
                    case 4:
                        {
                            w_tmp.transform.position += down;
                            break;
                        }
                }//can access objects directly from temp
                //identify type and position of objects
                foreach (GameObject obj in white_objects) {
                    if (obj != null) {
                        if (w_tmp.transform.position == obj.transform.position) {
                            w_tmp = obj;  //read
                            //black flag
                            if (obj.name.Contains("Flag"))
                                obj_type_white = 1;
                            //blackXSprite
                            if (obj.name.Contains("blackX"))
                                obj_type_white = 2;

                            if (obj.name.Contains("Box") || obj.name.Contains("box"))
                                obj_type_white = 3;
                        }
                    }
                }
                //object is y or x
                switch (obj_type_white) {
                    case 2: //x
                        move_white = false;
                        break;
                    case 3: //block
                        {
                            //search for next object
                            //tmp_two = old b_tmp + movement direction
                            GameObject w_tmp_two = new GameObject();
                            w_tmp_two.transform.position = w_tmp.transform.position;
                            switch (white) {
                                case 1: // right
                                    {
                                        w_tmp_two.transform.position += right;
                                        break;
                                    }
                                case 2: // left
                                    {
                                        w_tmp_two.transform.position += left;
                                        break;
                                    }
                                case 3: // up
                                    {
                                        w_tmp_two.transform.position += up;
                                        break;
                                    }
                                case 4: // down
                                    {
                                        w_tmp_two.transform.position += down;
                                        break;
                                    }
                            }
                            //check if tmp_two is within bounds before checking other objects position
                            if ((w_tmp_two.transform.position.x > 0.0 && w_tmp_two.transform.position.x < (border_x - .01)) && //x bounds
                                (w_tmp_two.transform.position.y > (-border_y + .01) && w_tmp_two.transform.position.y < (border_y - .01))) {  // y bounds

                                // by one block not having thier own objects, and by not being in the square,
                                //               we dont need to set tmp_two.transform.position nor tmp.transform.position


                                //compare tmp_two against all black and white object positions
                                //if white x, delete block, update block array
                                //if black x, stop block, set block position to currentblockposition+movementdirection (delete tmp)
                                //if no object, set block position to currentblockposition+movementdirection (delete tmp);
                                bool move = true;
                                // Reached only when the cell beyond the box has x between 0 and
                                // border_x - .01 and y within .01 of both borders.
                                foreach (GameObject obj in white_objects) {
                                    if (obj != null) {
                                        if (w_tmp_two.transform.position == obj.transform.position) {
                                            if (obj.name.Contains("blackX")) {
                                                w_tmp.gameObject.SetActive(false);
                                                // Color 1 makes removeObject search white_objects
                                                // instead of black_objects.
                                                removeObject(w_tmp, 1);
                                                move = false;
                                            }
                                            if (obj.name.Contains("Box") || obj.name.Contains("box")) {
                                                move = false;
                                                //dont move circle
                                                move_white = false;
                                            }
                                            break;
                                        }
                                    }
                                }
                                if (move) {
                                    w_tmp.transform.position = w_tmp_two.transform.position;
                                }

                            }
                            else {
                                move_white = false;
                            }
                            Destroy(w_tmp_two);
                            break;
                        }
                    default: break;
                }
            }
            //do movement
            if (move_black) {
                // Circles move only after both sides are resolved. When black moves,
                // obj_type_black keeps the type of the cell it moved into, so stepping onto BFlag
                // leaves it at 1.
                switch (black) {
                    case 1: //right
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
                    // No black move this frame (key blocked at a border, a white-only move, or no
                    // key), so black's current cell is checked; a circle already resting on its
                    // flag still counts once white reaches its flag on a later turn.
                    default: 
                        {
                            foreach (GameObject obj in black_objects) {
                                if (obj != null) {
                                    if (blackCircle.transform.position == obj.transform.position) {
                                        //black flag
                                        if (obj.name.Contains("Flag"))
                                            obj_type_black = 1;
                                    }
                                }
                            }
                            break;
                        }

                }
            }else{
                // A box stopped the circle and left type 3 even though the circle did not move, so
                // the flag check runs on its current cell; after an X tile the type stays 2 and
                // the level restarts.
                if (obj_type_black == 3){
                    foreach (GameObject obj in black_objects){
                        if (obj != null){
                            if (blackCircle.transform.position == obj.transform.position){
                                //black flag
                                if (obj.name.Contains("Flag"))
                                    obj_type_black = 1;
                            }
                        }
                    }
                }
            }
            if (move_white){
                switch (white){
                    case 1: // right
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
                    // Same resting-on-flag check as on black's side, for frames with no white
                    // move.
                    default: // no movement
                        {
                            foreach (GameObject obj in white_objects){
                                if (obj != null){
                                    if (whiteCircle.transform.position == obj.transform.position){
                                        if (obj.name.Contains("Flag"))
                                            obj_type_white = 1;
                                    }
                                }
                            }
                            break;
                        }
                }
            }else{
                // White repeats the flag check after any blocked move, not only after a blocked
                // box, so a blocked white circle resting on its flag reports type 1.
                if (white != 0){
                    foreach (GameObject obj in white_objects)
                    {
                        if (obj != null)
                        {
                            if (whiteCircle.transform.position == obj.transform.position)
                            {
                                if (obj.name.Contains("Flag"))
                                    obj_type_white = 1;
                            }
                        }
                    }
                }
            }
            //check if needs to restart
            if (obj_type_black == 2 || obj_type_white == 2) {
                // Reloading the scene restarts the level from its saved layout, which also brings
                // back any box hidden by removeObject.
                SceneManager.LoadScene("Level7");
            }
            //check if won
            if (obj_type_black == 1 && obj_type_white == 1) {
                    // Both types must be 1 in the same frame; the resting-on-flag checks above let
                    // this hold when the circles reach their flags on different turns.
                    win();
            }
        }
    }
    
    /// <summary>
    /// Sets hasWon first so later frames stop processing moves, then shows the three objects that
    /// Start hid.
    /// </summary>
    private void win() {
        hasWon = true;
        green.gameObject.SetActive(true);
        congrats.gameObject.SetActive(true);
        canvas.gameObject.SetActive(true);
    }

    //called in INPUT CODE
    private void removeObject(GameObject temp, int color){
        //black/color>>>things objects get removed from (not color of object being removed)
        if (color == 0) {
            // color picks the array to search, not the color of the removed object: 0 means
            // black_objects, any other value white_objects. The first box slot at temp's position
            // is nulled and the search stops; with no match nothing changes, and the object itself
            // is only hidden by the caller.
            for (int i = 0; i < black_objects.Length; i++) {
                if (black_objects[i] != null){
                  
                    if (black_objects[i].transform.position == temp.transform.position){
                      
                        // The name test keeps a flag or X tile on the same cell from being removed
                        // in the box's place.
                        if (black_objects[i].name.Contains("Box") || black_objects[i].name.Contains("box")){
                           
                            black_objects[i] = null;
                            return;

                        }
                    }
                }

            }
        }else{
            //white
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
