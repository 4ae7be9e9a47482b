/*
 * On start, shows only the second of its three assigned gun objects and hides the first and third.
 */
using UnityEngine;

public class Guns : MonoBehaviour
{
    public GameObject gun1;
    public GameObject gun2;
    public GameObject gun3;

    private void Start()
    {
        this.gun1.SetActive(false);
        this.gun2.SetActive(true);
        this.gun3.SetActive(false);
    }

    private void Update()
    {
    }
}
