using UnityEngine;

public class NumberScript : MonoBehaviour {

    public PassHolderScript PHS;

    public void NumberPress(string number)
    {
        PHS.girilenPass += number;
        PHS.Sorgula();
    }
}
