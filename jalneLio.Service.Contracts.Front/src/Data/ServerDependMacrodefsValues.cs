/*
 * Data contract carrying typed macro values. It sets no Namespace, so the serializer derives one
 * from the CLR namespace, unlike the other contracts here. Each member name equals its property
 * name.
 */
namespace jalneLio.Service.Contracts.Front.Data
{
  using System.Runtime.Serialization;

  /// <summary>
  /// Отдельный класс со значениями макросов, для приведения типов.
  /// </summary>
  [DataContract(Name = @"ServerDependMacrodefsValues")]
  public sealed class ServerDependMacrodefsValues
  {
    [DataMember(Name = @"Bonus")]
    public decimal Bonus { get; set; }

    [DataMember(Name = @"Balance")]
    public decimal Balance { get; set; }

    [DataMember(Name = @"GuestPrintableName")]
    public string GuestPrintableName { get; set; }

    [DataMember(Name = @"FullOrdersSum")]
    public decimal FullOrdersSum { get; set; }
  }
}
