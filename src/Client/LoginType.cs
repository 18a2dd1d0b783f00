/*
 * Login kinds; by declaration order, Mobile is 0 and Steam is 1.
 */
namespace Client
{
    public enum LoginType
    {
        Mobile,
        Steam
    }
}
