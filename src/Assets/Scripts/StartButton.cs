using UnityEngine;
using UnityEngine.SceneManagement;
//add the SceneManagement so you can load scene from startbutton to boardgame

public class StartButton : MonoBehaviour
{ 
    void Start()
    {
        
    }
    void Update()
    {
    }

    public void onClick()
    {
        // Loading by name requires SampleScene to be listed in the build settings.
        SceneManager.LoadScene("SampleScene");
    }

}
