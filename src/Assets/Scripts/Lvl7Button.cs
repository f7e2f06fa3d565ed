using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Lvl7Button : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Loads scene "Level7" by name. That name must be in the build settings.
    /// </summary>
    public void onClick() // to load the next level 
    {
        SceneManager.LoadScene("Level7");
    }
}
