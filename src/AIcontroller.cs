/*
 * Drives one AI player from the shared state on the AImanager held in playAI. Update applies
 * regeneration and hyper gain, sets grounded, counts down the attack timer, aims the animator's
 * look-at at the target, and picks attack or defend mode from ball possession. FixedUpdate turns
 * those mode flags into run, attack or defend calls on playModel. shoot, AimShoot and jump start
 * playModel coroutines when their conditions pass, and LevelUp spawns an effect and adjusts
 * speeds, cooldown and model factors according to startScript.playLevel.
 */
using UnityEngine;
[System.Serializable]
public class AIcontroller : MonoBehaviour {
    public AImanager playAI;
//< MAIN FUNCTIONS >
    public void Start () {
    }
    /// <summary>
    /// Clamps Health into 0..100; for example 100.4 becomes 100 and -3 becomes 0.
    /// </summary>
    public void HealthKeep () {
        if (playAI.Health > 100)
            playAI.Health = 100;
        if (playAI.Health < 0)
            playAI.Health = 0;
    }
    public void CheckGround () {
        // grounded is true only when y is below -5 (or NaN); y = -6 gives true, while y = -5 or
        // higher gives false.
        if (!(transform.position.y >= -5))
            playAI.grounded = true;
        else
            playAI.grounded = false;
    }
    public void Update () {
        // Health regenerates by one point a second.
        playAI.Health = playAI.Health + Time.deltaTime;
        // Hyper rises by playLevel points per second and is not clamped here; at level 3 with a
        // 0.02 s frame it gains 0.06.
        playAI.Hyper += Time.deltaTime * startScript.playLevel;
        CheckGround ();
        // Moves the shared game state to attack2 only while it is still notStart and
        // SingletonRule's NoAttackCheck accepts this position.
        if (SingletonRule.Instance ().CheckState (GameState.notStart) &&SingletonRule.Instance ().NoAttackCheck (transform.position))
            SingletonRule.Instance ().ChangeState (GameState.attack2);
        
        // Canmove is 0 while paused
        if (startScript.paused) {
            playAI.canMove = 0;
        } else {
            playAI.canMove = 1;
        }
        // Clears the Dive flag once layer 0 has entered the Dive state, so the transition does not
        // fire again.
        if (playAI.Body.GetCurrentAnimatorStateInfo (0).IsName ("Base Layer.Dive")) {
            playAI.Body.SetBool ("Dive", false);
        }
        // Counts the timer down and clamps it at 0, because jump tests for exactly 0; for example
        // 0.01 minus a 0.02 s frame gives -0.01, which becomes 0.
        if (playAI.AttackTimer > 0)
            playAI.AttackTimer -= Time.deltaTime;
        if (playAI.AttackTimer < 0)
            playAI.AttackTimer = 0;
        if (playAI.target) {   
            playAI.playModel.AnimaMove ();
            playAI.Body.SetLookAtPosition (playAI.target.position);
            // Look-at weights are overall 0.5, body 0.5, head 0.5, eyes 0 and clamp 0.5.
            playAI.Body.SetLookAtWeight (0.5f, 0.5f, 0.5f, 0, 0.5f);
        }
        //This is to controll the model's action
        if (playAI.HasBall != 0) {
            if (startScript.mode != 1) {
                playAI.AttackMode = true;
                playAI.DefendMode = false;
            }
        } else {
            playAI.AttackMode = false;
            playAI.DefendMode = true;
        }
        // Dribble animation follows possession every frame, independent of the mode flags.
        if (playAI.HasBall != 0)
            playAI.playModel.MecDribble ();
        else
            playAI.playModel.MecDribbleEnd ();
        
    }
    public void FixedUpdate () {
        // Run or stop every physics step from IsMoving, which the mode branches below set to 1.
        if (playAI.IsMoving != 0)
            playAI.playModel.Run ();
        else
            playAI.playModel.UnRun ();
        // isThink gates all decision making; when it is 0 neither mode issues any action.
        if (playAI.isThink != 0) {
            if (playAI.AttackMode) {
                playAI.IsMoving = 1;
                // Attack1 when ball.IsHold is 0, otherwise Attack2.
                if (playAI.ball.IsHold == 0)
                    playAI.playModel.Attack1 ();
                else
                    playAI.playModel.Attack2 ();
            }
            if (playAI.DefendMode) {
                playAI.IsMoving = 1;
                // A free ball uses Defend2 in mode 1 and Defend1 otherwise; a held ball always
                // uses Defend2.
                if (playAI.ball.IsHold == 0) {
                    if (startScript.mode == 1)
                        playAI.playModel.Defend2 ();
                    else
                        playAI.playModel.Defend1 ();
                } else {
                    playAI.playModel.Defend2 ();
                }
            }
        }
    }
    public void shoot () {
        if (playAI.HasBall != 0)
            StartCoroutine (playAI.playModel.ShootModel ());
    }

    public void AimShoot () {
        if (playAI.HasBall != 0)
            StartCoroutine (playAI.playModel.AimShootModel ());
    }

    /// <summary>
    /// Jump only when the attack timer has fully run down to 0.
    /// </summary>
    public void jump () {
        if (playAI.AttackTimer == 0)
            StartCoroutine (playAI.playModel.JumpModel ());
    }
    /// <summary>
    /// Each call applies one step for the current level, so repeated calls stack; levels 1 to 3
    /// from defaults raise MoveSpeed from 2 to 2.9 and lower CoolDown from 2 to 1.7.
    /// </summary>
    public void LevelUp () {
        int playLevel = startScript.playLevel;
        if (playLevel == 1) {
            Instantiate (playAI.levelEffect, transform.position, transform.rotation);
            playAI.playModel.factorX -= 0.02f;
            playAI.playModel.factorY -= 0.02f;
            playAI.playModel.defRate -= 0.02f;
            playAI.RotationSpeed += 0.3f;
            playAI.MoveSpeed += .3f;
            playAI.CoolDown -= 0.1f;
        } else if (playLevel == 2) {
            Instantiate (playAI.levelEffect, transform.position, transform.rotation);
            playAI.playModel.factorX -= 0.02f;
            playAI.playModel.factorY -= 0.02f;
            playAI.playModel.defRate -= 0.02f;
            playAI.RotationSpeed += 0.3f;
            playAI.MoveSpeed += .3f;
            playAI.CoolDown -= 0.1f;
        } else if (playLevel == 3) {
            Instantiate (playAI.levelEffect, transform.position, transform.rotation);   
            playAI.RotationSpeed += 0.3f;
            playAI.MoveSpeed += .3f;
            playAI.CoolDown -= 0.1f;
            playAI.playModel.factorX -= 0.02f;
            playAI.playModel.factorY -= 0.02f;
            playAI.playModel.defRate -= 0.02f;
        } else if (playLevel == 4) {
            Instantiate (playAI.levelEffect, transform.position, transform.rotation);
            playAI.RotationSpeed += 0.3f;
            playAI.MoveSpeed += .3f;
            playAI.CoolDown -= 0.1f;
            // Level 4 differs from the others: defRate drops by 0.2 and factorX and factorY stay
            // unchanged.
            playAI.playModel.defRate -= 0.2f;
        } else if (playLevel == 5) {
            Instantiate (playAI.levelEffect, transform.position, transform.rotation);
            playAI.RotationSpeed += 0.3f;
            playAI.MoveSpeed += .3f;
            playAI.CoolDown -= 0.1f;
            playAI.playModel.factorX -= 0.02f;
            playAI.playModel.factorY -= 0.02f;
            playAI.playModel.defRate -= 0.02f;
        } else if (playLevel == 6) {
            Instantiate (playAI.levelEffect, transform.position, transform.rotation);
            playAI.RotationSpeed += 0.3f;
            playAI.MoveSpeed += .3f;
            playAI.CoolDown -= 0.1f;
            playAI.playModel.factorX -= 0.02f;
            playAI.playModel.factorY -= 0.02f;
            playAI.playModel.defRate -= 0.02f;
        } else if (playLevel == 7) {
            Instantiate (playAI.levelEffect, transform.position, transform.rotation);
            playAI.RotationSpeed += 0.3f;
            playAI.MoveSpeed += .3f;
            playAI.CoolDown -= 0.1f;
            playAI.playModel.factorX -= 0.02f;
            playAI.playModel.factorY -= 0.02f;
            playAI.playModel.defRate -= 0.02f;
        } else if (playLevel == 8) {
            Instantiate (playAI.levelEffect, transform.position, transform.rotation);
            playAI.RotationSpeed += 0.3f;
            playAI.MoveSpeed += .3f;
            playAI.CoolDown -= 0.1f;
            playAI.playModel.factorX -= 0.02f;
            playAI.playModel.factorY -= 0.02f;
            playAI.playModel.defRate -= 0.02f;
        } else if (playLevel == 9) {
            Instantiate (playAI.levelEffect, transform.position, transform.rotation);
            playAI.RotationSpeed += 0.3f;
            playAI.MoveSpeed += .3f;
            playAI.CoolDown -= 0.1f;
            playAI.playModel.factorX -= 0.02f;
            playAI.playModel.factorY -= 0.02f;
            playAI.playModel.defRate -= 0.02f;
        }
        else
            Instantiate (playAI.levelEffect, transform.position, transform.rotation);
    }
    
    public void Main () {
    
    }

}
