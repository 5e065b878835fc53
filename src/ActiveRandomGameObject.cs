/*
 * On each enable, activates one random list entry; the rest keep their state.
 */
using UnityEngine;

public class ActiveRandomGameObject : MonoBehaviour
{
    public GameObject[] gameObjectList;
    void OnEnable()
    {
        int selectedItem = Random.Range(0, gameObjectList.Length);
        gameObjectList[selectedItem].SetActive(true);
    }
}
