/*
 * Byte-backed move kinds numbered 0 to 7: absolute, relative, continuous and jog moves, each in
 * two variants.
 */
namespace Thorlabs.MotionControl.XA
{
    public enum MoveMode : byte
    {
        Absolute = 0,

        AbsoluteToProgrammedPosition = 1,

        RelativeMove = 2,

        RelativeByProgrammedDistance = 3,

        ContinuousForward = 4,

        ContinuousReverse = 5,

        JogForward = 6,

        JogReverse = 7
    }
}
