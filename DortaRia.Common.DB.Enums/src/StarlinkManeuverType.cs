/*
 * Driving maneuver kinds numbered 1 to 20 with no gaps; zero is not defined.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum StarlinkManeuverType
    {
        Acceleration = 1,
        Breaking = 2,
        LeftTurn = 3,
        RightTurn = 4,
        WideLeftTurn = 5,
        WideRightTurn = 6,
        /// <summary>
        /// Values 7 to 14 combine a left, wide left, right or wide right turn with decelerating,
        /// then accelerating, in that order.
        /// </summary>
        LeftTurnWhileDecelerating = 7,
        LeftTurnWhileAccelerating = 8,
        WideLeftTurnWhileDecelerating = 9,
        WideLeftTurnWhileAccelerating = 10,
        RightTurnWhileDecelerating = 11,
        RightTurnWhileAccelerating = 12,
        WideRightTurnWhileDecelerating = 13,
        WideRightTurnWhileAccelerating = 14,
        TrafficCircle = 15,
        LaneChange = 16,
        Overtaking = 17,
        SpeedBump = 18,
        /// <summary>
        /// Offroad start and end form a pair at 19 and 20.
        /// </summary>
        StartOfOffroadDriving = 19,
        EndOfOffroadDriving = 20
    };
}
