/*
 * Two camera movement rules that CameraFollow calls each FixedUpdate, both reading and writing
 * CameraFollow.instance. The normal rule climbs at a base rate scaled by the difficulty ramp, with
 * extra lift in later game modes when the player is high on screen; the jump rule eases toward x 0
 * and a height 1.43 above the player, and never moves down.
 */
using UnityEngine;

public abstract class CameraFollowStrategy {

    public abstract void Follow();

}
public class CameraFollowNormalStrategy : CameraFollowStrategy
{
    public override void Follow()
    {
        OLDMOVE();
    }

    private void OLDMOVE()
    {
        if (CameraFollow.instance.player != null)
        {
            float moving = 0;

            if (GameManagerSlingshot.instance.GetGameMode() >= GameManagerSlingshot.GameMode.Endless)
            {
                // The player's screen-height fraction times 2(followPlayerSpeed+1), minus 1 and
                // the offset; e.g. speed 1, fraction 0.75 and offset 0 give 2, and low players
                // clamp to 0.
                moving = 2 * (CameraFollow.instance.followPlayerSpeed + 1) * CameraFollow.instance.cam.WorldToScreenPoint(CameraFollow.instance.player.transform.position).y / CameraFollow.instance.cam.pixelHeight - 1 - CameraFollow.instance.camPositionBeforeFollowPlayer;
                if (moving < 0)
                    moving = 0;
            }
            CameraFollow.instance.moveToPos = CameraFollow.instance.gameObject.transform.position + new Vector3(0, CameraFollow.instance.difficultySpeed * CameraFollow.instance.difficultyIncrease, 0) + new Vector3(0, moving, 0);

            // Lerp by the step time covers only a small fraction of the gap each step, giving
            // smooth motion.
            CameraFollow.instance.shouldPos = Vector3.Lerp(CameraFollow.instance.gameObject.transform.position, CameraFollow.instance.moveToPos, Time.deltaTime);
            
            CameraFollow.instance.transform.position = new Vector3(CameraFollow.instance.shouldPos.x, CameraFollow.instance.shouldPos.y, CameraFollow.instance.gameObject.transform.position.z);
        }
    }
}
public class CameraFollowJumpStrategy : CameraFollowStrategy
{
    public override void Follow()
    {
        if (CameraFollow.instance.player != null)
        {
            float moving = CameraFollow.instance.player.transform.position.y + 1.43f;
            CameraFollow.instance.moveToPos = new Vector3(0, moving, 0);

            // Holding the previous target when it is higher, plus the check below, keeps the
            // camera from scrolling down.
            if (CameraFollow.instance.oldMovePos.y > CameraFollow.instance.moveToPos.y)
            {
                CameraFollow.instance.moveToPos = CameraFollow.instance.oldMovePos;
            }

            CameraFollow.instance.shouldPos = Vector3.Lerp(CameraFollow.instance.gameObject.transform.position, CameraFollow.instance.moveToPos, 2 * Time.deltaTime);


            if (CameraFollow.instance.shouldPos.y > CameraFollow.instance.gameObject.transform.position.y)
                CameraFollow.instance.transform.position = new Vector3(CameraFollow.instance.shouldPos.x, CameraFollow.instance.shouldPos.y, CameraFollow.instance.gameObject.transform.position.z);

            CameraFollow.instance.oldMovePos = CameraFollow.instance.moveToPos;
        }
    }
}
