/*
 * Two obsolete data contracts in a separate replication namespace describe a split-order task: its
 * id, the main order's external id, and the list of generated orders, each holding one external
 * order id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[Obsolete("Удалено в версии 2015.09.29")]
	[DataContract(Name = "OrderDividedByCashRegistersGeneratedOrder", Namespace = "jalneLio.DataTransfer.Replication")]
	public class OrderDividedByCashRegistersGeneratedOrder
	{
		[DataMember(IsRequired = true)]
		public Guid ExternalOrderId { get; set; }
	}

	/// <summary>
	/// IsRequired on every member makes deserialization fail when Id, ExternalOrderId or
	/// GeneratedOrders is absent from the incoming data.
	/// </summary>
	[Obsolete("Удалено в версии 2015.09.29")]
	[DataContract(Name = "OrderDividedByCashRegistersInfo", Namespace = "jalneLio.DataTransfer.Replication")]
	public class OrderDividedByCashRegistersInfo
	{
		/// Id задания
		[DataMember(IsRequired = true)]
		public Guid Id { get; set; }

		// Внешний id основного заказа
		[DataMember(IsRequired = true)]
		public Guid ExternalOrderId { get; set; }

		// Сгенерированные заказы
		[DataMember(IsRequired = true)]
		public IList<OrderDividedByCashRegistersGeneratedOrder> GeneratedOrders { get; set; }
	}
}
