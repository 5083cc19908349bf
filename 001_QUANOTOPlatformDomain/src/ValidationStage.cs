/*
 * When a validation runs: Pre 0, Post 1, then Selection 2 by position.
 */
namespace QUANOTO.Platform.Domain
{
    public enum ValidationStage
    {
        Pre = 0,
        Post = 1,
        Selection,
    }
}
