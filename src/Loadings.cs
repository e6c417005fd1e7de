/*
 * Loads the scene whose name is passed to levelName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loadings : MonoBehaviour
{
    public void levelName(string scene)
    {
        SceneManager.LoadScene(scene);
    }
}
