/*
 * Forwards a tap on a topping source to BunManagerScript.addTopping with this object's configured
 * toppingType and toppingNum, ignoring taps over UI.
 */
using UnityEngine;

public class BurgerGPToppings : MonoBehaviour
{
     public BunManagerScript _bunManagerScript;
     public GameManagerScript _gameManager;
    public int toppingType;
    public int toppingNum;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
           
            _bunManagerScript.addTopping(toppingType, toppingNum);
        }
    }
}
