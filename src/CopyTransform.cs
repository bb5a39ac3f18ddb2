/*
 * Editor helper that copies world position and Euler rotation from each copiedGames entry onto the
 * oldGames entry at the same index; copiedGames needs at least as many entries.
 */
using UnityEngine;

public class CopyTransform : MonoBehaviour
{
    public GameObject[] oldGames;
    public GameObject[] copiedGames;

    [ContextMenu("Copy")]
    public void Copy()
    {
        for (int i = 0; i < oldGames.Length; i++)
        {
            oldGames[i].transform.position = copiedGames[i].transform.position;
            oldGames[i].transform.eulerAngles = copiedGames[i].transform.eulerAngles;
        }
    }
}
