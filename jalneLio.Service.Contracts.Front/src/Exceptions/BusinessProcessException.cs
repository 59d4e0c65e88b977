/*
 * Exception for failures that stop a business process, extending DomainException with an optional
 * custom message. Each constructor passes its arguments unchanged to the DomainException
 * constructor of the same shape, so FrontMessage is stored exactly as there. No constructor sets
 * CustomMessage. GetObjectData and the serialization constructor handle only the DomainException
 * data, so after a binary round trip CustomMessage is null and GetCustomFrontMessage falls back to
 * FrontMessage. To carry a custom text across serialization, both of those members would have to
 * write and read it under a matching key.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace jalneLio.Service.Contracts.Front.Exceptions
{
    /// <summary>
    /// Указывает на ошибку, при возникновении которой невозможно выполнить
    /// работу в рамках некого бизнес-процесса.
    /// </summary>
    [Serializable]
    public class BusinessProcessException : DomainException
    {
        /// <summary>
        /// Backing field for CustomMessage. It stays null until the setter assigns it and is not
        /// written to serialized data.
        /// </summary>
        private string customMessage;
        
        /// <summary>
        /// Создает новый экземпляр <see cref="jalneLio.Service.Contracts.Front.Exceptions.BusinessProcessException"/>.
        /// </summary>
        public BusinessProcessException()
        {
            
        }
        
        /// <summary>
        /// Создает новый экземпляр <see cref="jalneLio.Service.Contracts.Front.Exceptions.BusinessProcessException"/> с
        /// указанным базовым исключением.
        /// </summary>
        /// <param name="message">Базовое сообщение.</param>
        public BusinessProcessException(string message)
            : base(message)
        {
            
        }
        
        /// <summary>
        /// Создает новый экземпляр <see cref="jalneLio.Service.Contracts.Front.Exceptions.BusinessProcessException"/> с
        /// указанными базовым и вложенным исключениями.
        /// </summary>
        /// <param name="message">Базовое сообщение.</param>
        /// <param name="innerException">Вложенное исключение.</param>
        public BusinessProcessException(string message, Exception innerException)
            : base(message, innerException)
        {
            
        }

        /// <summary>
        /// Создает новый экземпляр <see cref="jalneLio.Service.Contracts.Front.Exceptions.BusinessProcessException"/> с
        /// указанными базовым сообщением и сообщением для фронта.
        /// </summary>
        /// <param name="message">Базовое сообщение.</param>
        /// <param name="frontMessage">Сообщение для фронта.</param>
        public BusinessProcessException(string message, string frontMessage) : base(message, frontMessage)
        {
        }

        /// <summary>
        /// Создает новый экземпляр <see cref="jalneLio.Service.Contracts.Front.Exceptions.BusinessProcessException"/> с
        /// указанными базовым сообщением, сообщением для фронта и вложенным исключением.
        /// </summary>
        /// <param name="message">Базовое сообщение.</param>
        /// <param name="frontMessage">Сообщение для фронта.</param>
        /// <param name="innerException">Вложенное исключение.</param>
        public BusinessProcessException(string message, string frontMessage, Exception innerException)
            : base(message, frontMessage, innerException)
        {
        }

        /// <summary>
        ///  Создает новый экземпляр <see cref="BusinessProcessException"/> на основе
        /// сериализованных данных.
        /// </summary>
        /// <param name="info">Сериализированные данные.</param>
        /// <param name="context">Контекст сериализации.</param>
        protected BusinessProcessException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Текст, который будет послан поставщику услуг (CRM) в случае, если для операции
        /// не задан FailMessageCode.
        /// </summary>
        public virtual string CustomMessage
        {
            // The property is virtual, so a subclass may override it. GetCustomFrontMessage reads
            // the field directly and would not see such an override.
            get { return customMessage; }
            // Setting a value here changes what GetCustomFrontMessage returns for every later
            // reader of this same exception object, such as outer catch blocks that build
            // operation texts.
            set { customMessage = value; }
        }

        /// <summary>
        /// Возвращает пользовательский текст исключения для UI.
        /// Использовать данный метод для заполнения полей запроса операций вместо FrontMessage.
        /// </summary>
        public virtual string GetCustomFrontMessage()
        {
            // Only null falls through to FrontMessage. An empty CustomMessage is returned as is,
            // and with both unset the result is null, so callers must handle a null text.
            return customMessage ?? FrontMessage;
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
            // Writes no data of its own. Delegating to DomainException stores FrontMessage and the
            // base Exception fields, and the attribute demands serialization formatter permission
            // from callers.
            base.GetObjectData(info, context);
        }
    }
}
