/*
 * On click, clears the purchase transactions recorded by Unibiller.
 */
using UnityEngine;

public class UnibillerReset : MonoBehaviour
{
    void OnClick()
    {
        Unibiller.clearTransactions();
    }
}
