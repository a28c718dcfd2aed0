/*
 * Finds where the player should stand to play a high-pressure return of the incoming ball, or
 * reports that no such hit is possible. GetPlayerHighPressureHighAndLow moves the ball forward
 * along parabolic segments at constant z speed to a reference plane near the player. It then tries
 * three options in order: the high height band, the low height band, and the rebound after the
 * first landing. For each option it finds the stretch of the ball's ground track where the ball's
 * height lies inside that band, and picks the point of that stretch nearest the player. It accepts
 * that point only if the player, running at boosted speed plus a fixed windup time, arrives in
 * time. On success it writes TennisScript.playerCurrentHitMethod and returns a target with y left
 * at 0; otherwise it returns Vector3.zero and leaves that field unchanged.
 */
using UnityEngine;
public partial class TennisHitForce
{
    /// <summary>
    /// Reads the ball from GameControl.Tennis, the player from GameLogic.player and the spin
    /// pattern from TennisScript. Every flight time is a z distance divided by a z velocity, so
    /// tennisVelocity.z must be nonzero. A zero return is the only failure signal.
    /// </summary>
    public static Vector3 GetPlayerHighPressureHighAndLow(Vector3 tennisVelocity)
    {
        // The player's speed for this shot is run speed plus the high-pressure bonus. Every
        // reach-time check below divides the player's distance by this sum.
        float playerVelocity = PlayerMove.runSpeed + PlayerMove.highPressureAddspeed;
        float g = PhysicsCalculate.GravityMagnitude;
        // Spin changes the effective gravity. Backspin subtracts the y part of its extra force
        // divided by the ball's mass, so a positive y lightens the fall, and this value holds for
        // both segments. Topspin is only swapped in after the first segment, so its first segment
        // uses plain gravity.
        if (TennisScript.currentTennisFlyPattern == TennisScript.TennisFlyPattern.HIT_BACKSPIN)
        {
            g = PhysicsCalculate.GravityMagnitude- TennisScript.backspinAddforce.y / GameControl.Tennis.mass;
        }
        Vector3 startPosition = GameControl.Tennis.position;
        // tStart is the time for the ball to cover the z gap from its current position to the
        // middleMiddle plane at its current z speed.
        float tStart = (TennisSpace.middleMiddle.z - startPosition.z) / (tennisVelocity.z);
        Vector3 firstHitPosition = Vector3.zero;
        firstHitPosition.x = startPosition.x + tennisVelocity.x * tStart;
        // Standard projectile height y0 + vy·t − g·t²/2. The x and z coordinates move linearly
        // with time.
        firstHitPosition.y = startPosition.y + tennisVelocity.y * tStart - g * Mathf.Pow(tStart, 2) / 2;
        firstHitPosition.z = startPosition.z + tennisVelocity.z * tStart;
        Vector3 firstHitVelocity = tennisVelocity;
        // Only vertical speed changes under gravity; x and z speeds carry over unchanged from
        // tennisVelocity.
        firstHitVelocity.y = tennisVelocity.y - g * tStart;
        if (TennisScript.currentTennisFlyPattern == TennisScript.TennisFlyPattern.HIT_TOPSPIN)
        {
            // From here on, g is the gravity used for the second segment and for every height
            // crossing solved below.
            g = PhysicsCalculate.GravityMagnitude - TennisScript.topspinAddforce.y / GameControl.Tennis.mass;
        }
        float secondHitZPosition = TennisSpace.closetHitZPosition_player;
        Vector3 secondHitPosition = firstHitPosition;
        Vector3 secondHitVelocity = firstHitVelocity;
        float tSecond;
        // The second segment runs from the middleMiddle plane to the player's closest hit plane.
        // It uses the original z speed, which equals firstHitVelocity.z.
        tSecond = (secondHitZPosition - TennisSpace.middleMiddle.z) / (tennisVelocity.z);
        secondHitPosition.x = firstHitPosition.x + firstHitVelocity.x * tSecond;
        secondHitPosition.y = firstHitPosition.y + firstHitVelocity.y * tSecond - g * Mathf.Pow(tSecond, 2) / 2;
        secondHitPosition.z = firstHitPosition.z + firstHitVelocity.z * tSecond;
        secondHitVelocity.y = firstHitVelocity.y - g * tSecond;
        // The starting value is overwritten in both branches below. The result is the greatest
        // height the ball can still reach after the reference point.
        float secondHitUpHigh= 10000;
        if (secondHitVelocity.y < 0)
        {
            // A ball that is already falling never climbs again, so its current height is its
            // maximum.
            secondHitUpHigh = secondHitPosition.y;
        }
        else
        {
            // Time to apex is vy/g, so the apex is y + g·t²/2 = y + vy²/(2g). Example: vy = 4 and
            // g = 10 give t = 0.4 and a rise of 0.8.
            float upToTopTime = secondHitVelocity.y / g;
            secondHitUpHigh = secondHitPosition.y + Mathf.Pow(upToTopTime, 2) * g / 2;
        }
        // Four height thresholds bound the two bands: the low band runs between its lowest and
        // largest heights, and the high band runs between highPressureLowest and
        // highPressurePassNetHigh.
        float playerHighPressureLowLowestHigh = TennisSpace.game_hit_fail_high.highPressureLowLowestHigh;
        float playerHighPressureLowLargestHigh = TennisSpace.game_hit_fail_high.highPressureLowLargestHigh;
        float playerHighPressureLowMinTopHigh = TennisSpace.game_hit_fail_high.highPressurePassNetHigh;
        float playerHighPressureCanHitHigh = TennisSpace.game_hit_fail_high.highPressureLowest;
        // If the ball cannot reach even the low band's lowest height, the method returns at once,
        // before the rebound option at the end is tried.
        if (secondHitUpHigh < playerHighPressureLowLowestHigh)
        {
            return Vector3.zero;
        }
        else
        {
            // A ball that is below that height and not rising also returns zero immediately.
            if (secondHitPosition.y < playerHighPressureLowLowestHigh &&secondHitVelocity.y<= 0)
            {
                return Vector3.zero;
            }
        }
        // playerPosition is cached for the distance checks, while the projection steps below read
        // GameLogic.player.position directly.
        Vector3 playerPosition = GameLogic.player.position;
        Vector3 lowTargetPosition = Vector3.zero;
        Vector3 highTargetPosition = Vector3.zero;
        Vector3 crossTargetPosition = Vector3.zero;
        // The high band is tried first, and only when the ball's greatest height reaches
        // highPressureLowest.
        if (secondHitUpHigh >= playerHighPressureCanHitHigh)
        {
            float highPressureLowest_High = playerHighPressureCanHitHigh;
            float highPressurePassNetHigh = playerHighPressureLowMinTopHigh;
            // Solving y(t) = h gives (g/2)·t² − vy·t + (h − y) = 0, so the quadratic uses a = g2,
            // b = targetToGravityUp and c = targetHeightMinusStart. In every solve below, Abs
            // keeps the square-root argument non-negative when the ball never reaches h, which
            // yields a finite time instead of NaN.
            float g2 = g / 2;
            float targetToGravityUp = -(secondHitVelocity.y);
            float targetHeightMinusStart = highPressureLowest_High - secondHitPosition.y;
            if (secondHitVelocity.y < 0)
            {
                // While falling, the + root is the positive time at which the ball drops to the
                // high band's lowest height. That point marks the far end of the window.
                float tToHighest = (-targetToGravityUp + Mathf.Sqrt(Mathf.Abs(Mathf.Pow(targetToGravityUp, 2) - 4 * g2 * targetHeightMinusStart))) / (2 * g2);
                float highestPosition_z = secondHitPosition.z + tToHighest * secondHitVelocity.z;
                float passNetPosition_z;
                // If the ball is still above the pass-net height, the window starts where it falls
                // through that height. Otherwise the window starts at the reference point itself.
                if (secondHitPosition.y > highPressurePassNetHigh)
                {
                    float g2_2 = g / 2;
                    float targetToGravityUp_2 = -(secondHitVelocity.y);
                    float targetHeightMinusStart_2 = highPressurePassNetHigh - secondHitPosition.y;
                    float tToPassNet = (-targetToGravityUp_2 + Mathf.Sqrt(Mathf.Abs(Mathf.Pow(targetToGravityUp_2, 2) - 4 * g2_2 * targetHeightMinusStart_2))) / (2 * g2_2);
                    passNetPosition_z = secondHitPosition.z + tToPassNet * secondHitVelocity.z;
                }
                else
                {
                    passNetPosition_z = secondHitPosition.z;
                }
                // When |vx| < 0.1 the ground track is treated as parallel to the z axis, so the
                // target keeps the start x and takes the player's z.
                if (Mathf.Abs(tennisVelocity.x) < 0.1f)
                {
                    lowTargetPosition.x = startPosition.x;
                    lowTargetPosition.z = GameLogic.player.position.z;
                    // The target is clamped into the window, assuming passNetPosition_z ≤
                    // highestPosition_z. If the two are reversed, the first test decides the
                    // result.
                    if (lowTargetPosition.z < passNetPosition_z)
                    {
                        lowTargetPosition.z = passNetPosition_z;
                    }
                    else if(lowTargetPosition.z > highestPosition_z)
                    {
                        lowTargetPosition.z = highestPosition_z;
                    }
                }
                else
                {
                    // The ground track is the line z = k1·x + o1 through the ball's current
                    // position, with slope vz/vx.
                    float k1 = tennisVelocity.z / tennisVelocity.x;
                    float o1 = startPosition.z - k1 * startPosition.x;

                    float A = k1, B = -1, C = o1;
                    float x0 = GameLogic.player.position.x, y0 = GameLogic.player.position.z;
                    // This is the z of the foot of the perpendicular from the player (x0, y0 = z)
                    // to the line A·x + B·z + C = 0. Example: k1 = 1, o1 = 0 and player (2, 0)
                    // give z = (0 + 2 + 0)/2 = 1, so the foot is (1, 1).
                    lowTargetPosition.z = (A * A * y0 - A * B * x0 - B * C) / (A * A + B * B);
                    if (lowTargetPosition.z < passNetPosition_z)
                    {
                        lowTargetPosition.z = passNetPosition_z;
                    }
                    else if (lowTargetPosition.z > highestPosition_z)
                    {
                        lowTargetPosition.z = highestPosition_z;
                    }
                    // After clamping, x is recomputed from z on the same line so the target stays
                    // on the ball's track.
                    lowTargetPosition.x = (lowTargetPosition.z - o1) / k1;
                }
                // The ball's time to the target is counted from its current position at its
                // current z speed.
                float ballReachTime = Mathf.Abs((lowTargetPosition.z - startPosition.z) / tennisVelocity.z);
                // The player's time is straight-line distance over playerVelocity plus the windup
                // time. The target's y stays 0, so any height of the player position also counts
                // toward that distance.
                float playerReachTime = Mathf.Abs((lowTargetPosition - playerPosition).magnitude / playerVelocity) + PlayerAnimationControl.highPressureReachHitTime;
                // A 0.05 s tolerance applies. Example: a 3 m run at 6 m/s plus a 0.2 s windup
                // takes 0.7 s, so the ball must take at least 0.65 s.
                if (ballReachTime >= playerReachTime - 0.05f)
                {
                    // The hit method is set only on success, just before returning the target.
                    TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH;
                    return lowTargetPosition;
                }
            }
            else
            {
                // If the ball is rising and still below the pass-net height, the window lies on
                // the rising part of the arc.
                if (secondHitPosition.y < highPressurePassNetHigh)
                {
                    float g2_2 = g / 2;
                    float targetToGravityUp_2 = -(secondHitVelocity.y);
                    float targetHeightMinusStart_2 = highPressurePassNetHigh - secondHitPosition.y;
                    // With vy ≥ 0 and h above the ball, the − root is the earlier crossing, made
                    // while the ball is still climbing.
                    float tToPassNet = (-targetToGravityUp_2 - Mathf.Sqrt(Mathf.Abs(Mathf.Pow(targetToGravityUp_2, 2) - 4 * g2_2 * targetHeightMinusStart_2))) / (2 * g2_2);
                    float passNetPosition_z = secondHitPosition.z + tToPassNet * secondHitVelocity.z;
                    float highestPosition_z;
                    // On the way up the ball crosses the band's lowest height before the pass-net
                    // height. If it is already above the lowest height, the window starts at the
                    // current z.
                    if (secondHitPosition.y < highPressureLowest_High)
                    {
                        float g2_3 = g / 2;
                        float targetToGravityUp_3 = -(secondHitVelocity.y);
                        float targetHeightMinusStart_3 = highPressureLowest_High - secondHitPosition.y;
                        float tToHighest = (-targetToGravityUp_3 - Mathf.Sqrt(Mathf.Abs(Mathf.Pow(targetToGravityUp_3, 2) - 4 * g2_3 * targetHeightMinusStart_3))) / (2 * g2_3);
                        highestPosition_z = secondHitPosition.z + tToHighest * secondHitVelocity.z;
                    }
                    else
                    {
                        highestPosition_z = secondHitPosition.z;
                    }
                    if (Mathf.Abs(tennisVelocity.x) < 0.1f)
                    {
                        highTargetPosition.x = startPosition.x;
                        highTargetPosition.z = GameLogic.player.position.z;
                        // The bounds are swapped compared with the falling case: highestPosition_z
                        // is the lower clamp and passNetPosition_z the upper.
                        if (highTargetPosition.z < highestPosition_z)
                        {
                            highTargetPosition.z = highestPosition_z;
                        }
                        else if (highTargetPosition.z > passNetPosition_z)
                        {
                            highTargetPosition.z = passNetPosition_z;
                        }
                    }
                    else
                    {
                        float k1 = tennisVelocity.z / tennisVelocity.x;
                        float o1 = startPosition.z - k1 * startPosition.x;

                        float A = k1, B = -1, C = o1;
                        float x0 = GameLogic.player.position.x, y0 = GameLogic.player.position.z;
                        highTargetPosition.z = (A * A * y0 - A * B * x0 - B * C) / (A * A + B * B);
                        if (highTargetPosition.z < highestPosition_z)
                        {
                            highTargetPosition.z = highestPosition_z;
                        }
                        else if (highTargetPosition.z > passNetPosition_z)
                        {
                            highTargetPosition.z = passNetPosition_z;
                        }
                        highTargetPosition.x = (highTargetPosition.z - o1) / k1;
                    }
                    // The same timing test as in the falling case, applied to the target on the
                    // rising part of the arc.
                    float ballReachTime = Mathf.Abs((highTargetPosition.z - startPosition.z) / tennisVelocity.z);
                    float playerReachTime = Mathf.Abs((highTargetPosition - playerPosition).magnitude / playerVelocity) + PlayerAnimationControl.highPressureReachHitTime;
                    if (ballReachTime >= playerReachTime - 0.05f)
                    {
                        TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH;
                        return highTargetPosition;
                    }
                }
                else
                {
                    // If the ball is rising and already at or above the pass-net height, it peaks
                    // and then falls through the pass-net height and later through the band's
                    // lowest height. The + roots pick those falling crossings.
                    float firstCrossNet = highPressurePassNetHigh;
                    float secondCrossNet = highPressureLowest_High;
                    // This reuses g2 and targetToGravityUp set before the rising/falling split;
                    // only the target height differs between the two solves.
                    float tSecondHitToFirstHigh = (-targetToGravityUp + Mathf.Sqrt(Mathf.Abs(Mathf.Pow(targetToGravityUp, 2) - 4 * g2 * (firstCrossNet - secondHitPosition.y)))) / (2 * g2);
                    float tSecondHitToSecondHigh = (-targetToGravityUp + Mathf.Sqrt(Mathf.Abs(Mathf.Pow(targetToGravityUp, 2) - 4 * g2 * (secondCrossNet - secondHitPosition.y)))) / (2 * g2);
                    float zSecondHitToFirstHigh = secondHitPosition.z + tSecondHitToFirstHigh * secondHitVelocity.z;
                    float zSecondHitToSecondHigh = secondHitPosition.z + tSecondHitToSecondHigh * secondHitVelocity.z;
                    if (Mathf.Abs(tennisVelocity.x) < 0.1f)
                    {
                        crossTargetPosition.x = startPosition.x;
                        crossTargetPosition.z = GameLogic.player.position.z;
                        // The window runs from the pass-net crossing to the lowest-height
                        // crossing, in the same clamp order as the falling branch.
                        if (crossTargetPosition.z < zSecondHitToFirstHigh)
                        {
                            crossTargetPosition.z = zSecondHitToFirstHigh;
                        }
                        else if (crossTargetPosition.z > zSecondHitToSecondHigh)
                        {
                            crossTargetPosition.z = zSecondHitToSecondHigh;
                        }
                    }
                    else
                    {
                        float k1 = tennisVelocity.z / tennisVelocity.x;
                        float o1 = startPosition.z - k1 * startPosition.x;

                        float A = k1, B = -1, C = o1;
                        float x0 = GameLogic.player.position.x, y0 = GameLogic.player.position.z;
                        crossTargetPosition.z = (A * A * y0 - A * B * x0 - B * C) / (A * A + B * B);
                        if (crossTargetPosition.z < zSecondHitToFirstHigh)
                        {
                            crossTargetPosition.z = zSecondHitToFirstHigh;
                        }
                        else if (crossTargetPosition.z > zSecondHitToSecondHigh)
                        {
                            crossTargetPosition.z = zSecondHitToSecondHigh;
                        }
                        crossTargetPosition.x = (crossTargetPosition.z - o1) / k1;
                    }
                    // If this timing test fails, control falls through to the low band instead of
                    // returning.
                    float ballReachTime = Mathf.Abs((crossTargetPosition.z - startPosition.z) / tennisVelocity.z);
                    float playerReachTime = Mathf.Abs((crossTargetPosition - playerPosition).magnitude / playerVelocity) + PlayerAnimationControl.highPressureReachHitTime;
                    if (ballReachTime >= playerReachTime - 0.05f)
                    {
                        TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH;
                        return crossTargetPosition;
                    }
                }
            }
        }
        // The low band is reached when the high band was skipped or its timing test failed. The
        // same geometry is used, with highPressureLowLowestHigh as the lower height and
        // highPressureLowLargestHigh as the upper.
        if (secondHitUpHigh >= playerHighPressureLowLowestHigh)
        {
            float highPressureLowest_Low = playerHighPressureLowLowestHigh;
            float highPressureLargestHigh = playerHighPressureLowLargestHigh;
            float g2 = g / 2;
            float targetToGravityUp = -(secondHitVelocity.y);
            float targetHeightMinusStart = highPressureLowest_Low - secondHitPosition.y;
            if (secondHitVelocity.y < 0)
            {
                // While falling, the + root gives the time the ball drops to the low band's lowest
                // height, which marks the window's far end.
                float tToLowest = (-targetToGravityUp + Mathf.Sqrt(Mathf.Abs(Mathf.Pow(targetToGravityUp, 2) - 4 * g2 * targetHeightMinusStart))) / (2 * g2);
                float lowestPosition_z = secondHitPosition.z + tToLowest * secondHitVelocity.z;
                float lowLargestPosition_z;
                // If the ball is above the low band's largest height, the window starts where it
                // falls through that height. Otherwise the window starts at the reference point.
                if (secondHitPosition.y > highPressureLargestHigh)
                {
                    float g2_2 = g / 2;
                    float targetToGravityUp_2 = -(secondHitVelocity.y);
                    float targetHeightMinusStart_2 = highPressureLargestHigh - secondHitPosition.y;
                    float tToLowLargest = (-targetToGravityUp_2 + Mathf.Sqrt(Mathf.Abs(Mathf.Pow(targetToGravityUp_2, 2) - 4 * g2_2 * targetHeightMinusStart_2))) / (2 * g2_2);
                    lowLargestPosition_z = secondHitPosition.z + tToLowLargest * secondHitVelocity.z;
                }
                else
                {
                    lowLargestPosition_z = secondHitPosition.z;
                }
                if (Mathf.Abs(tennisVelocity.x) < 0.1f)
                {
                    lowTargetPosition.x = startPosition.x;
                    lowTargetPosition.z = GameLogic.player.position.z;
                    // The clamp assumes lowLargestPosition_z ≤ lowestPosition_z, as in the high
                    // band's falling case.
                    if (lowTargetPosition.z < lowLargestPosition_z)
                    {
                        lowTargetPosition.z = lowLargestPosition_z;
                    }
                    else if (lowTargetPosition.z > lowestPosition_z)
                    {
                        lowTargetPosition.z = lowestPosition_z;
                    }
                }
                else
                {
                    float k1 = tennisVelocity.z / tennisVelocity.x;
                    float o1 = startPosition.z - k1 * startPosition.x;

                    float A = k1, B = -1, C = o1;
                    float x0 = GameLogic.player.position.x, y0 = GameLogic.player.position.z;
                    lowTargetPosition.z = (A * A * y0 - A * B * x0 - B * C) / (A * A + B * B);
                    if (lowTargetPosition.z < lowLargestPosition_z)
                    {
                        lowTargetPosition.z = lowLargestPosition_z;
                    }else if (lowTargetPosition.z > lowestPosition_z)
                    {
                        lowTargetPosition.z = lowestPosition_z;
                    }
                    lowTargetPosition.x = (lowTargetPosition.z - o1) / k1;
                }
                float ballReachTime = Mathf.Abs((lowTargetPosition.z - startPosition.z) / tennisVelocity.z);
                float playerReachTime = Mathf.Abs((lowTargetPosition - playerPosition).magnitude / playerVelocity) + PlayerAnimationControl.highPressureReachHitTime;
                if (ballReachTime >= playerReachTime - 0.05f)
                {
                    // A target found in this band is tagged as a low high-pressure hit.
                    TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_LOW;
                    return lowTargetPosition;
                }
            }
            else
            {
                // If the ball is rising and below the low band's largest height, the − roots
                // select the crossings made on the way up.
                if (secondHitPosition.y < highPressureLargestHigh)
                {
                    float g2_2 = g / 2;
                    float targetToGravityUp_2 = -(secondHitVelocity.y);
                    float targetHeightMinusStart_2 = highPressureLargestHigh - secondHitPosition.y;
                    float tToLowLargest = (-targetToGravityUp_2 - Mathf.Sqrt(Mathf.Abs(Mathf.Pow(targetToGravityUp_2, 2) - 4 * g2_2 * targetHeightMinusStart_2))) / (2 * g2_2);
                    float lowLargestPosition_z = secondHitPosition.z + tToLowLargest * secondHitVelocity.z;
                    float lowestPosition_z;
                    // If the ball is already above the lowest height, the window begins at the
                    // current z.
                    if (secondHitPosition.y < highPressureLowest_Low)
                    {
                        float g2_3 = g / 2;
                        float targetToGravityUp_3 = -(secondHitVelocity.y);
                        float targetHeightMinusStart_3 = highPressureLowest_Low - secondHitPosition.y;
                        float tToLowest = (-targetToGravityUp_3 - Mathf.Sqrt(Mathf.Abs(Mathf.Pow(targetToGravityUp_3, 2) - 4 * g2_3 * targetHeightMinusStart_3))) / (2 * g2_3);
                        lowestPosition_z = secondHitPosition.z + tToLowest * secondHitVelocity.z;
                    }
                    else
                    {
                        lowestPosition_z = secondHitPosition.z;
                    }
                    if (Mathf.Abs(tennisVelocity.x) < 0.1f)
                    {
                        highTargetPosition.x = startPosition.x;
                        highTargetPosition.z = GameLogic.player.position.z;
                        // On the rising side the lowest-height crossing comes first, so it is the
                        // lower clamp.
                        if (highTargetPosition.z < lowestPosition_z)
                        {
                            highTargetPosition.z = lowestPosition_z;
                        }
                        else if (highTargetPosition.z > lowLargestPosition_z)
                        {
                            highTargetPosition.z = lowLargestPosition_z;
                        }
                    }
                    else
                    {
                        float k1 = tennisVelocity.z / tennisVelocity.x;
                        float o1 = startPosition.z - k1 * startPosition.x;

                        float A = k1, B = -1, C = o1;
                        float x0 = GameLogic.player.position.x, y0 = GameLogic.player.position.z;
                        highTargetPosition.z = (A * A * y0 - A * B * x0 - B * C) / (A * A + B * B);
                        if (highTargetPosition.z < lowestPosition_z)
                        {
                            highTargetPosition.z = lowestPosition_z;
                        }
                        else if (highTargetPosition.z > lowLargestPosition_z)
                        {
                            highTargetPosition.z = lowLargestPosition_z;
                        }
                        highTargetPosition.x = (highTargetPosition.z - o1) / k1;
                    }
                    float ballReachTime = Mathf.Abs((highTargetPosition.z - startPosition.z) / tennisVelocity.z);
                    float playerReachTime = Mathf.Abs((highTargetPosition - playerPosition).magnitude / playerVelocity) + PlayerAnimationControl.highPressureReachHitTime;
                    if (ballReachTime >= playerReachTime - 0.05f)
                    {
                        TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_LOW;
                        return highTargetPosition;
                    }
                }
                else
                {
                    // If the ball is rising and already at or above the largest height, the +
                    // roots give the falling crossings: first of the largest height, then of the
                    // lowest.
                    float firstCrossNet = highPressureLargestHigh;
                    float secondCrossNet = highPressureLowest_Low;
                    float tSecondHitToFirstHigh = (-targetToGravityUp + Mathf.Sqrt(Mathf.Abs(Mathf.Pow(targetToGravityUp, 2) - 4 * g2 * (firstCrossNet - secondHitPosition.y)))) / (2 * g2);
                    float tSecondHitToSecondHigh = (-targetToGravityUp + Mathf.Sqrt(Mathf.Abs(Mathf.Pow(targetToGravityUp, 2) - 4 * g2 * (secondCrossNet - secondHitPosition.y)))) / (2 * g2);
                    float zSecondHitToFirstHigh = secondHitPosition.z + tSecondHitToFirstHigh * secondHitVelocity.z;
                    float zSecondHitToSecondHigh = secondHitPosition.z + tSecondHitToSecondHigh * secondHitVelocity.z;
                    if (Mathf.Abs(tennisVelocity.x) < 0.1f)
                    {
                        crossTargetPosition.x = startPosition.x;
                        crossTargetPosition.z = GameLogic.player.position.z;
                        if (crossTargetPosition.z < zSecondHitToFirstHigh)
                        {
                            crossTargetPosition.z = zSecondHitToFirstHigh;
                        }
                        else if (crossTargetPosition.z > zSecondHitToSecondHigh)
                        {
                            crossTargetPosition.z = zSecondHitToSecondHigh;
                        }
                    }
                    else
                    {
                        float k1 = tennisVelocity.z / tennisVelocity.x;
                        float o1 = startPosition.z - k1 * startPosition.x;

                        float A = k1, B = -1, C = o1;
                        float x0 = GameLogic.player.position.x, y0 = GameLogic.player.position.z;
                        crossTargetPosition.z = (A * A * y0 - A * B * x0 - B * C) / (A * A + B * B);
                        if (crossTargetPosition.z < zSecondHitToFirstHigh)
                        {
                            crossTargetPosition.z = zSecondHitToFirstHigh;
                        }
                        else if (crossTargetPosition.z > zSecondHitToSecondHigh)
                        {
                            crossTargetPosition.z = zSecondHitToSecondHigh;
                        }
                        crossTargetPosition.x = (crossTargetPosition.z - o1) / k1;
                    }
                    // This is the last in-air option. If its timing test fails, the rebound option
                    // below is tried.
                    float ballReachTime = Mathf.Abs((crossTargetPosition.z - startPosition.z) / tennisVelocity.z);
                    float playerReachTime = Mathf.Abs((crossTargetPosition - playerPosition).magnitude / playerVelocity) + PlayerAnimationControl.highPressureReachHitTime;
                    if (ballReachTime >= playerReachTime - 0.05f)
                    {
                        TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_LOW;
                        return crossTargetPosition;
                    }
                }
            }
        }
        // The result of the call with true is used as the first landing position, and the result
        // with false as the velocity at that landing.
        Vector3 firstLandPosition = GetLandPositionWithVelocity(tennisVelocity, startPosition,true);
        Vector3 firstLandVelocity = GetLandPositionWithVelocity(tennisVelocity, startPosition, false);
        float oriXSubRadio;
        float oriZSubRadio;
        // Each spin pattern has its own horizontal reduction ratios, and any other pattern uses
        // the serve ratios.
        switch (TennisScript.currentTennisFlyPattern)
        {
            case TennisScript.TennisFlyPattern.HIT_TOPSPIN:
                oriZSubRadio = GroundCollisionPlane001.topspinSubRadio;
                oriXSubRadio = GroundCollisionPlane001.topspinSubRadioX;
                break;
            case TennisScript.TennisFlyPattern.HIT_BACKSPIN:
                oriZSubRadio = GroundCollisionPlane001.backspinSubRadio;
                oriXSubRadio = GroundCollisionPlane001.backspinSubRadioX;
                break;
            case TennisScript.TennisFlyPattern.HIT_ZHENGPAI:
                oriZSubRadio = GroundCollisionPlane001.zhengpaiSubRadio;
                oriXSubRadio = GroundCollisionPlane001.zhengpaiSubRadioX;
                break;
            default:
                oriZSubRadio = GroundCollisionPlane001.serveSubRadio;
                oriXSubRadio = GroundCollisionPlane001.serveSubRadioX;
                break;
        }
        // The horizontal speed keeps (1 − ratio) of itself. Example: a ratio of 0.2 keeps 80% of
        // vz.
        firstLandVelocity.z = firstLandVelocity.z * (1- oriZSubRadio);
        firstLandVelocity.x = firstLandVelocity.x * (1-oriXSubRadio);
        // The vertical speed is reflected and scaled by the mean of the two bounce coefficients.
        // Example: coefficients 0.8 and 0.6 turn a landing vy of −10 into +7.
        firstLandVelocity.y = -((PhysicsCalculate.tennisMaterialBounce + PhysicsCalculate.groundMaterialBounce) / 2) * firstLandVelocity.y;
        // The rebound apex above the landing point is vy²/(2g), using plain gravity with no spin
        // term.
        float bounceTopHigh = firstLandVelocity.y * firstLandVelocity.y / (2 * PhysicsCalculate.GravityMagnitude);
        // The rebound is only considered if it rises at least to the low band's lowest height.
        if (bounceTopHigh>= playerHighPressureLowLowestHigh)
        {
            // g1 takes the place of g/2 in the same quadratic as above, but as a fixed value
            // rather than derived from PhysicsCalculate.GravityMagnitude. Heights are measured
            // from the landing point, so c is simply the threshold height.
            float g1 = 4.9f;
            float secondzhijia = -firstLandVelocity.y;
            float heightMinusStart = playerHighPressureLowLowestHigh;
            // t1, the − root, is the rising crossing and t2, the + root, the falling crossing.
            // Example: vy = 7 and h = 1 give a square root of about 5.42, so t1 ≈ 0.16 and t2 ≈
            // 1.27.
            float t1 = (-secondzhijia - Mathf.Sqrt(Mathf.Abs(Mathf.Pow(secondzhijia, 2) - 4 * g1 * heightMinusStart))) / (2 * g1);
            float t2 = (-secondzhijia + Mathf.Sqrt(Mathf.Abs(Mathf.Pow(secondzhijia, 2) - 4 * g1 * heightMinusStart))) / (2 * g1);
            // The window's z ends follow from the landing z and the damped z speed at those two
            // times.
            float lastHitPosition_z = firstLandPosition.z + firstLandVelocity.z * t2;
            float firstHitPosition_z = firstLandPosition.z + firstLandVelocity.z * t1;
            Vector3 bounceHitPosition = Vector3.zero;
            // The straight-track test and the projection line now use the rebound's landing
            // position and damped velocity.
            if (Mathf.Abs(firstLandVelocity.x) < 0.1f)
            {
                bounceHitPosition.x = firstLandPosition.x;
                bounceHitPosition.z = GameLogic.player.position.z;
                if (bounceHitPosition.z < firstHitPosition_z)
                {
                    bounceHitPosition.z = firstHitPosition_z;
                }
                else if (bounceHitPosition.z > lastHitPosition_z)
                {
                    bounceHitPosition.z = lastHitPosition_z;
                }
            }
            else
            {
                float k1 = firstLandVelocity.z / firstLandVelocity.x;
                float o1 = firstLandPosition.z - k1 * firstLandPosition.x;

                float A = k1, B = -1, C = o1;
                float x0 = GameLogic.player.position.x, y0 = GameLogic.player.position.z;
                bounceHitPosition.z = (A * A * y0 - A * B * x0 - B * C) / (A * A + B * B);
                if (bounceHitPosition.z < firstHitPosition_z)
                {
                    bounceHitPosition.z = firstHitPosition_z;
                }
                else if (bounceHitPosition.z > lastHitPosition_z)
                {
                    bounceHitPosition.z = lastHitPosition_z;
                }
                bounceHitPosition.x = (bounceHitPosition.z - o1) / k1;
            }
            // The ball's time is its flight to the landing point at the original z speed plus its
            // time from the bounce to the target at the damped z speed.
            float landTime = Mathf.Abs((firstLandPosition.z - startPosition.z) / tennisVelocity.z);
            float bounceToHitTime = Mathf.Abs((bounceHitPosition.z - firstLandPosition.z) / firstLandVelocity.z);
            float ballReachTime = landTime + bounceToHitTime;

            float playerReachTime = Mathf.Abs((bounceHitPosition - playerPosition).magnitude / playerVelocity) + PlayerAnimationControl.highPressureReachHitTime;
            // Besides the timing test, the rebound target's z must be less than middleBottom.z.
            if (ballReachTime >= playerReachTime - 0.05f && bounceHitPosition.z< TennisSpace.middleBottom.z)
            {
                // This is the ball's height above the landing point at the moment of the hit.
                // Comparing it with the high band's lowest height decides whether the rebound hit
                // is tagged high or low.
                float bounceHitHigh = firstLandVelocity.y * bounceToHitTime - PhysicsCalculate.GravityMagnitude * bounceToHitTime * bounceToHitTime / 2;
                if (bounceHitHigh > playerHighPressureCanHitHigh)
                {
                    TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_HIGH;
                }
                else
                {
                    TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_HIGH_PRESSURE_LOW;
                }
                return bounceHitPosition;
            }
        }
        // None of the three options produced a reachable target, so zero is returned and the hit
        // method is left unchanged.
        return Vector3.zero;
    }
}
