namespace EasyInnerSDK.Entity
{
  /// <summary>
  /// A user allowed in without fingerprint (UsuariosSemDigital table).
  /// </summary>
  public class UsuarioSemDigital
  {
    public string Usuario { get; set; }
  }
}
