// Stand-in for the phone side (not the engine's): the Java activity that AndroidJavaClass calls reach.
// Its settings come from the host (the start's --user).
namespace UnityEngine
{
    public static class Phone
    {
        /// <summary>The signed-in user's id and nickname that the sign-in stand-in answers with.</summary>
        public static string UserName = "player";
    }
}
