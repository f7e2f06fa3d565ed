using UnityEngine;
using UnityEngine.SceneManagement;

public class Lvl1Button : MonoBehaviour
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
    /// Loads level one. "SampleScene" must be in the build's scene list.
    /// </summary>
    public void onClick()
    {

        SceneManager.LoadScene("SampleScene");
    }
}
