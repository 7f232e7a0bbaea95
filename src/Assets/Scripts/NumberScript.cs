/*
 * Appends each pressed digit to PHS's typed pass and calls Sorgula, but only while
 * PassHolderScript.gameWorking is set.
 */
using UnityEngine;

public class NumberScript : MonoBehaviour {

    public PassHolderScript PHS;

    public void NumberPress(string number)
    {
        if (PassHolderScript.gameWorking)
        {
            PHS.girilenPass += number;
            PHS.Sorgula();
        }
    }
}
