/*
 * Fills the type registry through AddType, which comes from EntitiesRegistryBase, in one static
 * method. The first group pairs .NET types with Java-style names: built-in values, framework
 * entity bases and generic collections. The second group adds each delivery data type with the
 * type alone, including every class in this module. Nothing in this class calls RegisterClasses,
 * so its caller decides when these entries exist.
 */
using System;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	public class DeliveryEntitiesRegistry : EntitiesRegistryBase
	{
		public static void RegisterClasses()
		{
			AddType(typeof(void), "java.lang.Void");
			AddType(typeof(string), "java.lang.String");
			AddType(typeof(Type), "java.lang.Class");
			AddType(typeof(System.Reflection.FieldInfo), "java.lang.reflect.Field");
			AddType(typeof(int), "java.lang.Integer");
			AddType(typeof(long), "java.lang.Long");
			AddType(typeof(short), "java.lang.Short");
			// sbyte, not byte, is paired with java.lang.Byte, because Java's byte is signed 8-bit
			// like sbyte and ranges from -128 to 127.
			AddType(typeof(sbyte), "java.lang.Byte");
			AddType(typeof(bool), "java.lang.Boolean");
			AddType(typeof(char), "java.lang.Character");
			AddType(typeof(double), "java.lang.Double");
			AddType(typeof(float), "java.lang.Float");
			// decimal pairs with java.math.BigDecimal, Java's arbitrary-precision type, while
			// java.lang.Double stays with double above.
			AddType(typeof(decimal), "java.math.BigDecimal");
			AddType(typeof(decimal), "java.math.BigDecimal");
			// Date and time values go to Java's older types: DateTime to java.util.Date and,
			// further down, TimeSpan to java.sql.Time.
			AddType(typeof(DateTime), "java.util.Date");
			AddType(typeof(DateTime), "java.util.Date");
			AddType(typeof(DateTime), "java.util.Date");
			AddType(typeof(DateTime), "java.util.Date");
			AddType(typeof(DateTime), "java.util.Date");
			AddType(typeof(DateTime), "java.util.Date");
			AddType(typeof(DateTime), "java.util.Date");
			AddType(typeof(DateTime), "java.util.Date");
			AddType(typeof(TimeSpan), "java.sql.Time");
			AddType(typeof(TimeSpan), "java.sql.Time");
			AddType(typeof(TimeSpan), "java.sql.Time");
			AddType(typeof(object), "java.lang.Object");
			AddType(typeof(Guid), "brarovo.db.Guid");
			AddType(typeof(PersistedEntity), "brarovo.db.PersistedEntity");
			AddType(typeof(Entity), "brarovo.db.Entity");
			AddType(typeof(CachedEntity), "brarovo.db.CachedEntity");
			// typeof(EntityList<>) yields the open generic definition, not a closed type such as
			// EntityList<Product>, and the name registered with it carries no type arguments
			// either.
			AddType(typeof(EntityList<>), "brarovo.db.EntityList");
			AddType(typeof(ByValue<>), "brarovo.db.ByValue");
			AddType(typeof(Pair<,>), "brarovo.utils.Pair");
			AddType(typeof(ByValue<>), "brarovo.db.ByValue");
			AddType(typeof(XmlAsValue), "brarovo.db.XmlAsValue");
			AddType(typeof(EntitiesUpdate), "brarovo.back.cache.EntitiesUpdate");
			AddType(typeof(EntitiesUpdateItem), "brarovo.db.EntitiesUpdateItem");
			AddType(typeof(System.Collections.Generic.HashSet<>), "java.util.HashSet");
			AddType(typeof(System.Collections.Generic.HashSet<>), "java.util.HashSet");
			AddType(typeof(System.Collections.Generic.List<>), "java.util.ArrayList");
			AddType(typeof(System.Collections.Generic.List<>), "java.util.ArrayList");
			AddType(typeof(System.Collections.Generic.List<>), "java.util.ArrayList");
			AddType(typeof(System.Collections.Generic.List<>), "java.util.ArrayList");
			AddType(typeof(System.Collections.Generic.List<>), "java.util.ArrayList");
			AddType(typeof(System.Collections.Generic.Dictionary<,>), "java.util.HashMap");
			AddType(typeof(System.Collections.Generic.Dictionary<,>), "java.util.HashMap");
			AddType(typeof(System.Collections.Generic.Dictionary<,>), "java.util.HashMap");
			AddType(typeof(Exception), "java.lang.Exception");
			// From here on only the type is passed, with no Java-style name. The classes defined
			// in this module each carry a DataClass attribute whose string is their own class
			// name.
			AddType(typeof(AbstractDeliveryOrder));
			AddType(typeof(AppliedManualCondition));
			AddType(typeof(DeletionMethod));
			AddType(typeof(DeliveryCourierLocation));
			AddType(typeof(DeliveryDiscount));
			AddType(typeof(DeliveryOrder));
			AddType(typeof(DeliveryOrderComboInfo));
			AddType(typeof(DeliveryOrderDraft));
			AddType(typeof(DeliveryOrderGuest));
			AddType(typeof(DeliveryOrderItem));
			AddType(typeof(DeliveryOrderItemModifier));
			AddType(typeof(DeliveryOrderItemStatus));
			// Payment item bases are listed next to their subclasses: DeliveryPaymentItem and
			// NonCashDeliveryPaymentItem are added as well, and both Braratro payment items derive
			// from NonCashDeliveryPaymentItem.
			AddType(typeof(CashDeliveryPaymentItem));
			AddType(typeof(ChequeAdditionalInfo));
			AddType(typeof(DeliveryPaymentItem));
			AddType(typeof(OrganizationDetailsInfo));
			AddType(typeof(VoucherDeliveryPaymentItem));
			AddType(typeof(WriteoffDeliveryPaymentItem));
			AddType(typeof(CreditDeliveryPaymentItem));
			AddType(typeof(CardDeliveryPaymentItem));
			AddType(typeof(ExternalApiDeliveryPaymentItem));
			AddType(typeof(NonCashDeliveryPaymentItem));
			AddType(typeof(PlastekDeliveryPaymentItem));
			AddType(typeof(SbrfDeliveryPaymentItem));
			AddType(typeof(SmartSaleDeliveryPaymentItem));
			AddType(typeof(TrposDeliveryPaymentItem));
			// Each Braratro payment item is followed by the type of one of its extra fields,
			// MidaRex1SearchScope and JalneLioExternalIdType, so those field types are
			// added too.
			AddType(typeof(MidaRex1DeliveryPaymentItem));
			AddType(typeof(MidaRex1SearchScope));
			AddType(typeof(JalneLioDeliveryPaymentItem));
			AddType(typeof(JalneLioExternalIdType));
			AddType(typeof(DeliveryCourierLocationsPackage));
			AddType(typeof(DeliveryOrderSaveResult));
			AddType(typeof(DeliveryOrdersBrdDataLoadingRequest));
			AddType(typeof(DeliveryOrdersBrdDataLoadingResponse));
			AddType(typeof(DeliveryOrdersLoadingRequest));
			AddType(typeof(DeliveryOrdersLoadingResponse));		
			AddType(typeof(DeliveryPoligonList));
			AddType(typeof(DeliveryCourierDemoInfo));
			AddType(typeof(CustomerOrdersHistoryResult));
			AddType(typeof(CustomerPreferredDishesItemResult));
			AddType(typeof(PairGuidBigDecimal));
			AddType(typeof(PreferredDishesItem));
			AddType(typeof(PreferredDishesItemValues));
			AddType(typeof(DeliveryStopListItem));
		}
	}
}
