/*
 * Holds delay constants for setting and getting features; getting uses zero.
 */
namespace MainPage
{
    static class ProjectSettings
    {
        public const int kSetFeatureCmdDelay = 5;

        public const int kGetFeatureCmdDelay = 0;
    }
}
