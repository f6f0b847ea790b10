/*
 * Base class for a coin menu panel that slides up from the bottom-right of the screen and back
 * down. The owner calls enter to load textures and place the panel off-screen, then calls update
 * each frame to animate it and DrawGUI during a GUI pass to draw it. Closing ends by writing
 * _nextState into GradientBar.menuState.
 */
using UnityEngine;

public class MenuBase : MonoBehaviour
{
    public bool _closingMenu = false;
    public int _nextState;

    public GradientBar _object;

    public Texture _menuBackground;
    public Texture convertBackground;

    public Texture buyCoins;
    public Texture buyCoins_down;

    public Texture menuText;

    public Texture converButton;
    public Texture convertButton_over;

    public Texture converCash;
    public Texture converCash_over;

    public Texture closeButton;

    public Texture spendButton;
    public Texture spendButton_over;

    public Texture bankButton;
    public Texture bankButton_over;

    public Texture cashBackground;

    public Vector2 _coinMenu = Vector2.zero;

    void Start()
    {
    }

    /// <summary>
    /// These lowercase names are not Unity messages, so enter, update and exit run only when the
    /// owner calls them.
    /// </summary>
    public void enter(GradientBar grad)
    {
        _object = grad;
        // The panel is 180 pixels wide and starts right-aligned just below the bottom edge, ready
        // to slide up.
        _coinMenu.x = Screen.width - 180;
        _coinMenu.y = Screen.height;

        _closingMenu = false;

      

        // Textures are loaded by name from a Resources folder; a missing asset leaves its field
        // null.
        _menuBackground = (Texture)Resources.Load("menuBackground");
        convertBackground = (Texture)Resources.Load("CoinMenuText");

        buyCoins = (Texture)Resources.Load("BuyCoins_Btn20001");
        buyCoins_down = (Texture)Resources.Load("BuyCoins_Btn20002");

       

        menuText = (Texture)Resources.Load("mainMenu_text");

        converButton = (Texture)Resources.Load("ConvertCoinsButton0001");
        convertButton_over = (Texture)Resources.Load("ConvertCoinsButton0002");

        converCash = (Texture)Resources.Load("ConvertCash0001");
        converCash_over = (Texture)Resources.Load("ConvertCash0002");

        spendButton = (Texture)Resources.Load("BankCoins_btn0001");
        spendButton_over = (Texture)Resources.Load("BankCoins_btn0002");

        bankButton = (Texture)Resources.Load("BankCoins_btn20001");
        bankButton_over = (Texture)Resources.Load("BankCoins_btn20002");
        closeButton = (Texture)Resources.Load("CloseButton");
        cashBackground = (Texture)Resources.Load("game2fog_text");

    }

    public void update()
    {
        if (!_closingMenu)
        {
            
            // While open, the panel moves up 15 pixels per call and clamps at 262 above the
            // bottom; on a 600-pixel screen it goes 600, 585 and so on, stopping at 338 after 18
            // calls.
            if (_coinMenu.y > Screen.height - 262)
            {
                _coinMenu.y = Mathf.Max(_coinMenu.y - 15, Screen.height - 262);
            }
            else
            {
                _coinMenu.y = Screen.height - 262;
            }
        }
        else
        {
            // While closing, the panel moves down 15 pixels per call until y passes the screen
            // height, and only then applies _nextState. From 338 on a 600-pixel screen that takes
            // 18 steps to reach 608, then one more call to switch state.
            if (_coinMenu.y <= Screen.height)
            {
                _coinMenu.y += 15;
            }
            else
            {
                GradientBar.menuState = (CoinMenuState)_nextState;
                _closingMenu = false;

            }
        }
        
        UpdateInterface();
        
    }

    //Close and then make sure to set all menu states back to default.
    public void closeMenu()
    {
        _closingMenu = true;
        // Zero is cast to CoinMenuState when the slide-out finishes in update.
        _nextState = 0;
        Debug.Log("MENU CLOSED");
    }

    protected void UpdateInterface()
    {

    }

    public void exit()
    {

    }

    public void DrawGUI()
    {
        // The panel is drawn 180 by 210 at the animated position, so it follows _coinMenu as
        // update moves it.
        Rect _menu = new Rect(_coinMenu.x, _coinMenu.y, 180, 210);

        GUI.DrawTexture(_menu, _menuBackground, ScaleMode.StretchToFill, true, 10.0f);


    }





}
