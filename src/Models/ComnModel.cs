namespace DorleVia.Models
{
    /// <summary>
    /// Base of every screen model. ComnController.PrepareModel hands it the session's user.
    /// </summary>
    public class ComnModel
    {
        public UserInfo UserInfo { get; set; }
    }
}
