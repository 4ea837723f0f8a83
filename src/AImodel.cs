using UnityEngine;
using System.Collections;

[System.Serializable]
public class AImodel : MonoBehaviour {
    public AImanager playAI;
    // Aim scatter and block threshold; AIcontroller.LevelUp lowers them.
    public float factorX = 0.5f;
    public float factorY = 0.5f;
    public float defRate = 0.9f;

    public void Run () {
        playAI.Body.SetBool ("isRun", true);
    }
    public void UnRun () {
        playAI.Body.SetBool ("isRun", false);
    }
    public void MecDribble () {
        playAI.Body.SetBool ("Dribble", true);
    }
    public void MecDribbleEnd () {
        playAI.Body.SetBool ("Dribble", false);
    }
    public void AnimaMove () {
        float speed = (playAI.IsMoving != 0 && playAI.canMove != 0) ? playAI.MoveSpeed : 0;
        playAI.Body.SetFloat ("Speed", speed, playAI.SpeedDampTime, Time.deltaTime);
        playAI.Body.SetFloat ("Direction", playAI.direction, playAI.DirectionDampTime, Time.deltaTime);
    }
    public void Attack1 () {
        ChaseBall ();
    }
    public void Defend1 () {
        ChaseBall ();
    }
    /// <summary>
    /// Holding the ball: heads for a random spot in the shooting area and shoots on arrival.
    /// </summary>
    public void Attack2 () {
        playAI.target = playAI.LanKuang;
        if (playAI.startMove == 0) {
            playAI.xPos = Random.Range (4f, 8f);
            playAI.yPos = playAI.PosY;
            playAI.zPos = Random.Range (-7.0f, 7.0f);
        }
        moveToTarget (new Vector3 (playAI.xPos, playAI.yPos, playAI.zPos));
        if (playAI.endMove != 0)
            playAI.playController.shoot ();
    }
    /// <summary>
    /// The other side holds the ball: guards halfway between the hoop and the target, and jumps to
    /// block when the target is above.
    /// </summary>
    public void Defend2 () {
        Vector3 pos = (playAI.LanKuang.position + playAI.target.position) / 2;
        pos.y = playAI.PosY;
        moveToTarget (pos);
        if (playAI.target.position.y > playAI.myTransform.position.y && Random.value > defRate)
            playAI.playController.jump ();
    }
    public IEnumerator ShootModel () {
        Transform aim = (playAI.myTransform.position.z >= 0) ? playAI.AimRight : playAI.AimLeft;
        if (Vector3.Distance (playAI.bBall.position, playAI.LanKuang.position) < 2)
            aim = playAI.AimShort;
        return Release (aim);
    }
    public IEnumerator AimShootModel () {
        return Release (playAI.AimShort);
    }
    public IEnumerator JumpModel () {
        playAI.AttackTimer = playAI.CoolDown;
        playAI.startMove = 0;
        playAI.endMove = 0;
        playAI.Body.SetBool ("Jump", true);
        playAI.myTransform.rigidbody.isKinematic = false;
        playAI.myTransform.rigidbody.velocity = Vector3.up * 7;
        yield return new WaitForSeconds (0.5f);
        playAI.Body.SetBool ("Jump", false);
    }
    // The throw: stand, jump, and release the ball at the aim point scattered by factorX and factorY.
    IEnumerator Release (Transform aim) {
        if (playAI.isStoot != 0)
            yield break;
        playAI.isStoot = 1;
        playAI.IsMoving = 0;
        yield return new WaitForSeconds (1);
        playAI.playController.jump ();
        playAI.bBall.animation.Stop ();
        yield return new WaitForSeconds (0.5f);
        playAI.HasBall = 0;
        playAI.ball.IsHold = 0;
        Vector3 scatter = new Vector3 (Random.Range (-factorX, factorX), Random.Range (-factorY, factorY), 0);
        playAI.ball.shoot (aim.position + scatter, playAI.ShootAngle);
        playAI.IsMoving = 1;
        playAI.startMove = 0;
        playAI.endMove = 0;
        playAI.isStoot = 0;
    }
    // Runs to the closest loose ball, preferring one that isn't flying. Reaching it is no arrival at
    // a shooting spot: the possession that follows picks a new one.
    void ChaseBall () {
        playAI.pickBall.ChangeBall ();
        playAI.target = playAI.pickBall.bBall;
        moveOnGround (playAI.target.position);
        playAI.startMove = playAI.endMove = 0;
    }
    void moveToTarget (Vector3 pos) {
        playAI.startMove = 1;
        moveOnGround (pos);
    }
    // Moves on the ground plane; arrival within MaxDistance, measured flat, sets endMove.
    void moveOnGround (Vector3 pos) {
        if (playAI.canMove == 0)
            return;
        Vector3 dir = pos - playAI.myTransform.position;
        dir.y = 0;
        if (dir.magnitude > playAI.MaxDistance) {
            if (playAI.IsMoving != 0) {
                playAI.myTransform.rotation = Quaternion.Slerp (playAI.myTransform.rotation, Quaternion.LookRotation (dir), playAI.RotationSpeed * Time.deltaTime);
                playAI.myTransform.position += playAI.myTransform.forward * playAI.MoveSpeed * Time.deltaTime;
            }
        } else
            playAI.endMove = 1;
    }
}
