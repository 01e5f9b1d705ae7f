/*
 * Keeps the list of buyable balls and the selected one, and fills the shop tiles. Awake sets the
 * static instance and restores the saved CurrentBall index, falling back to ball 0 when the index
 * is past the end. Start marks ball 0 owned, numbers the balls by array position, loads each
 * sprite and texture from Resources with ball 0's art as fallback, then sorts by cost and hands
 * each tile its ball. setCurrentBall saves the choice and redraws the old and new tiles.
 */
using System.Linq;
using UnityEngine;

public class BuyBallsShop : MonoBehaviour
{
    public static BuyBallsShop instance;
    private Ball currentBall;
    private BuyBall currentActiveGO;

    public BuyBall[] ballGOs;
    public Ball[] balls;
    public Sprite unknownBallImage;

    public Texture backgroundWhenBallOwned;
    public Texture backgroundWhenBallNotOwned;
    public Texture backgroundActiveBall;

    public Texture getBackgroundWhenBallOwned()
    {
        return backgroundWhenBallOwned;
    }

    public Texture getNotOwnedBG()
    {
        return backgroundWhenBallNotOwned;
    }

    public Texture getBGActiveBall()
    {
        return backgroundActiveBall;
    }

    void Awake()
    {
        instance = this;

        int checkValid = PlayerPrefs.GetInt("CurrentBall", 0);

        // E.g. a saved index of 5 with 5 balls gives 6 > 5, so ball 0 is used.
        if (checkValid + 1 > balls.Length)
        {
            currentBall = balls[0];
        }
        else
        {
            currentBall = balls[PlayerPrefs.GetInt("CurrentBall", 0)];
        }

    }

    void Start()
    {
        PlayerPrefs.SetInt("ball" + 0, 1);
        for (int i = 0; i < balls.Length; i++)
        {
            // IDs follow inspector order and are set before the cost sort, so saved ownership and
            // CurrentBall keys keep pointing at the same ball after setupBallGOs reorders the
            // array.
            balls[i].ballID = i;
            Sprite ballSprite = Resources.Load<Sprite>("BallSprites/Ball " + i);
            if (ballSprite != null)
            {
                balls[i].ballSprite = ballSprite;
            }
            else
            {
                balls[i].ballSprite = Resources.Load<Sprite>("BallSprites/Ball " + 0);
            }


            Texture ballTexture = Resources.Load("BallSprites/Ball " + i) as Texture;

            if (ballSprite != null)
            {
                balls[i].ballTexture = ballTexture;
            }
            else
            {
                balls[i].ballTexture = Resources.Load("BallSprites/Ball " + 0) as Texture;
            }
        }

        // ballGOs show the balls in cost order, so the item is found by the ball's place in that order.
        currentActiveGO = ballGOs[balls.OrderBy(x => x.cost).ToList().IndexOf(currentBall)];

        setupBallGOs();
    }

    private void setupBallGOs()
    {
        //Order
        balls = balls.OrderBy(x => x.cost).ToList().ToArray();

        for (int i = 0; i < ballGOs.Length; i++)
        {
            if (ballGOs.Length <= i)
            {
                break;
            }
            // Tiles beyond the number of balls are hidden.
            if (balls.Length < i + 1)
            {
                ballGOs[i].gameObject.SetActive(false);
            }
            else
            {
                ballGOs[i].setBall(balls[i]);
            }
        }
    }

    public void setCurrentBall(BuyBall buyBall)
    {
        Ball currentB = buyBall.getBall();
        currentBall = currentB;
        // The old tile is redrawn after currentBall changes, so its SetUI no longer sees it as
        // current and shows the owned look.
        if (currentActiveGO != null)
        {
            //deselect current ball
            currentActiveGO.SetUI();
        }
        PlayerPrefs.SetInt("CurrentBall", currentB.ballID);
        currentActiveGO = buyBall;
        currentActiveGO.SetUI();
    }

    public Ball getCurrentBall()
    {
        return currentBall;
    }
}

/// <summary>
/// Data for one ball; only cost is a serialized field, so the ID, sprite and texture are filled in
/// at runtime by BuyBallsShop.Start.
/// </summary>
[System.Serializable]
public class Ball
{
    public int ballID { get; set; }

    public Texture ballTexture { get; set; }
    public Sprite ballSprite { get; set; }
    public int cost;
}
