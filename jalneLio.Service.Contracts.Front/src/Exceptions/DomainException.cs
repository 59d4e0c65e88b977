/*
 * Base exception for domain-model errors, derived from ApplicationException, that carries a second
 * text, FrontMessage, beside the ordinary Exception message. Constructors without a front message
 * leave it null. The two that take one first run the matching chained constructor and then assign
 * it through the property. Binary serialization is symmetric: GetObjectData stores FrontMessage
 * under the key FrontMessage after the base data, and the protected constructor reads that key
 * back, so subclasses such as BusinessProcessException keep the value across a round trip.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace jalneLio.Service.Contracts.Front.Exceptions
{
    /// <summary>
    /// Специализированный базовый класс для исключательных ситуаций в модели.
    /// </summary>
    [Serializable]
    public class DomainException : ApplicationException
    {
        /// <summary>
        /// This is the only state added by this class. The property below passes values straight
        /// through, with no trimming or defaulting.
        /// </summary>
        private string frontMessage;

        /// <summary>
        /// Создает новый экземпляр класса <see cref="jalneLio.Service.Contracts.Front.Exceptions.DomainException"/>.
        /// </summary>
        public DomainException()
        {
            
        }
        
        /// <summary>
        /// Создает новый экземпляр класса <see cref="jalneLio.Service.Contracts.Front.Exceptions.DomainException"/> с
        /// указанным базовым сообщением.
        /// </summary>
        /// <param name="message">Базовое сообщение.</param>
        public DomainException(string message)
            : base(message)
        {
            
        }

        /// <summary>
        /// Создает новый экземпляр класса <see cref="jalneLio.Service.Contracts.Front.Exceptions.DomainException"/> с
        /// указанными базовым сообщением и сообщением для фронта.
        /// </summary>
        /// <param name="message">Базовое сообщение.</param>
        /// <param name="frontMessage">Сообщение для фронта.</param>
        public DomainException(string message, string frontMessage)
            : this(message)
        {
            // Runs after this(message) has set the Exception message. The two texts are
            // independent, and a null frontMessage leaves the property null, as the shorter
            // constructors do.
            FrontMessage = frontMessage;
        }

        /// <summary>
        /// Создает новый экземпляр класса <see cref="jalneLio.Service.Contracts.Front.Exceptions.DomainException"/> с
        /// указанными базовым сообщением и вложенным исключением.
        /// </summary>
        /// <param name="message">Базовое сообщение.</param>
        /// <param name="innerException">Вложенное исключение.</param>
        public DomainException(string message, Exception innerException)
            : base(message, innerException)
        {
            
        }

        /// <summary>
        /// Создает новый экземпляр класса <see cref="jalneLio.Service.Contracts.Front.Exceptions.DomainException"/> с
        /// указанными базовым сообщением, сообщением для фронта и вложенным исключением.
        /// </summary>
        /// <param name="message">Базовое сообщение.</param>
        /// <param name="frontMessage">Сообщение для фронта.</param>
        /// <param name="innerException">Вложенное исключение.</param>
        public DomainException(string message, string frontMessage, Exception innerException)
            : this(message, innerException)
        {
            // Same pattern as the two-argument form, but chained through the inner-exception
            // constructor, so InnerException is kept as well.
            FrontMessage = frontMessage;
        }

        /// <summary>
        ///  Создает новый экземпляр <see cref="jalneLio.Service.Contracts.Front.Exceptions.DomainException"/> на основе
        /// сериализованных данных.
        /// </summary>
        /// <param name="info">Сериализированные данные.</param>
        /// <param name="context">Контекст сериализации.</param>
        protected DomainException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // GetString throws SerializationException when the key is missing, so only streams
            // written by this GetObjectData can be read. A stored null comes back as null.
            FrontMessage = info.GetString("FrontMessage");
        }

        /// <summary>
        /// Сообщение об ошибке, которое будет отображено на фронтах braratroCard.
        /// </summary>
        public string FrontMessage
        {
            get { return frontMessage; }
            set { frontMessage = value; }
        }

        /// <summary>
        /// При переопределении в производном классе задает объект
        /// <see cref="T:System.Runtime.Serialization.SerializationInfo"/> со сведениями об исключении.
        ///
        /// </summary>
        /// <param name="info"><see cref="T:System.Runtime.Serialization.SerializationInfo"/>, в котором содержатся сведения об объекте.</param><param name="context"><see cref="T:System.Runtime.Serialization.StreamingContext"/>, содержащий контекст в отношении источника или назначения.</param><exception cref="T:System.ArgumentNullException">Параметр <paramref name="info"/> имеет значение null.</exception><filterpriority>2</filterpriority><PermissionSet><IPermission class="System.Security.Permissions.FileIOPermission, mscorlib, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Unrestricted="true"/><IPermission class="System.Diagnostics.PerformanceCounterPermission, System, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Unrestricted="true"/><IPermission class="System.Security.Permissions.FileIOPermission, mscorlib, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b935a27707038b39" version="1" Unrestricted="true"/></PermissionSet>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data goes first, so Exception's own fields, such as the message and inner
            // exception, are stored before the extra value.
            base.GetObjectData(info, context);
            // The key must match the one read in the serialization constructor. Changing it on one
            // side makes previously serialized instances unreadable.
            info.AddValue("FrontMessage", FrontMessage);
        }
    }
}
