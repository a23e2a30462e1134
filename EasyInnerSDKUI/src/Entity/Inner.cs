namespace ExemploOnline.Entity
{
  /// <summary>
  /// An Inner of FrmBIO.LstInners, kept in step with lstInnersCadastrados by position.
  /// </summary>
  public class Inner
  {
  }
}
