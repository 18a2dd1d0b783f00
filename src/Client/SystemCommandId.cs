/*
 * Command ids that ChatService.SendSystemCommand sends with a value.
 */
namespace Client
{
    public enum SystemCommandId
    {
        SetRole,
        ResetCauldronCooldown
    }
}
