/*
 * Reveals the assigned quit popup object when this method is called.
 */
using UnityEngine;

public class PopUpManager : MonoBehaviour
{
    public GameObject applicationQuitPopup;

    public void displayApplicationQuitPopup()
    {
        applicationQuitPopup.SetActive(true);
    }
}
