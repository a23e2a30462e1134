namespace EasyInnerSDK.Entity
{
  /// <summary>
  /// A user of the Templates table; each template is its Base64 text, TemplateB null when the
  /// user has one.
  /// </summary>
  public class UsuarioBio
  {
    public string Usuario { get; set; }
    public string TemplateA { get; set; }
    public string TemplateB { get; set; }
  }
}
