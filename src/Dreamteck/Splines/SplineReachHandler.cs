/*
 * Declares a delegate type that takes no arguments and returns nothing.
 */
namespace Dreamteck.Splines
{
    public delegate void SplineReachHandler();
}
