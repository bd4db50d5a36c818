/*
 * Five license states, numbered 0 for FirstUser through 4 for FailUser.
 */
namespace DradaRel.LicenseChecker
{
    public enum Enum_Right
    {
        FirstUser,
        NoCheckUser,
        ExpireUser,
        NormalUser,
        FailUser
    }
}
