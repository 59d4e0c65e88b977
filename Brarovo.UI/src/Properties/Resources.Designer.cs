namespace Brarovo.UI.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen ли Visual Studio.
    // Для добавления или удаления члена измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brarovo.UI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите времяскомп..
        /// </summary>
        internal static string CostCorrectionCronExpressionMissedError {
            get {
                return ResourceManager.GetString("CostCorrectionCronExpressionMissedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите дни недели.
        /// </summary>
        internal static string CostCorrectionSelectAtLeastOneDayOfWeekError {
            get {
                return ResourceManager.GetString("CostCorrectionSelectAtLeastOneDayOfWeekError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите, когда сбрасывать себестоимость.
        /// </summary>
        internal static string CostCorrectionSelectTimeMissedError {
            get {
                return ResourceManager.GetString("CostCorrectionSelectTimeMissedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на дня|дня|дней.
        /// </summary>
        internal static string DayWordForms {
            get {
                return ResourceManager.GetString("DayWordForms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Автоматический.
        /// </summary>
        internal static string DBBackupInfoTypeAuto {
            get {
                return ResourceManager.GetString("DBBackupInfoTypeAuto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ручной.
        /// </summary>
        internal static string DBBackupInfoTypeManual {
            get {
                return ResourceManager.GetString("DBBackupInfoTypeManual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Автоматически.
        /// </summary>
        internal static string DBBackupInfoUserAutomatic {
            get {
                return ResourceManager.GetString("DBBackupInfoUserAutomatic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не запущен.
        /// </summary>
        internal static string DBBackupInfoUserNot {
            get {
                return ResourceManager.GetString("DBBackupInfoUserNot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расписание бэкапов выключено. Бэкапы не создаются..
        /// </summary>
        internal static string DBMaintenanceBackupsOff {
            get {
                return ResourceManager.GetString("DBMaintenanceBackupsOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Включена рассылка о событиях в системе, однако вы не указали события, которые считаются критическими..
        /// </summary>
        internal static string DbMaintenanceControlCleanEventsScheduleIsActiveWhileScheduleItselfIsEmpty {
            get {
                return ResourceManager.GetString("DbMaintenanceControlCleanEventsScheduleIsActiveWhileScheduleItselfIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Очистка базы данных.
        /// </summary>
        internal static string DBMaintenanceDBCleaning {
            get {
                return ResourceManager.GetString("DBMaintenanceDBCleaning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка создания бэкапа.
        /// </summary>
        internal static string DBMaintenanceLastBackupError {
            get {
                return ResourceManager.GetString("DBMaintenanceLastBackupError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Бэкап успешно создан.
        /// </summary>
        internal static string DBMaintenanceLastBackupOk {
            get {
                return ResourceManager.GetString("DBMaintenanceLastBackupOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание! Вы выбрали неполное резервирование. После отключения неполного резервирования архив журналов становится недоступным. Данное действие необратимо. Если необходимо вернуть неполное резервирование, нужно  создать новый полный бэкап, соответствующий текущей модели восстановления.
        ///
        ///Вы действительно хотите отключить неполное резервирование ?.
        /// </summary>
        internal static string DBMaintenanceSwitchToSimpleRecoveryModelWarning {
            get {
                return ResourceManager.GetString("DBMaintenanceSwitchToSimpleRecoveryModelWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Никогда.
        /// </summary>
        internal static string DBMaitenanceBackupTimerSheduleNever {
            get {
                return ResourceManager.GetString("DBMaitenanceBackupTimerSheduleNever", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Один раз в день.
        /// </summary>
        internal static string DBMaitenanceBackupTimerSheduleOnceADay {
            get {
                return ResourceManager.GetString("DBMaitenanceBackupTimerSheduleOnceADay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Один раз в неделю.
        /// </summary>
        internal static string DBMaitenanceBackupTimerSheduleOnceAWeek {
            get {
                return ResourceManager.GetString("DBMaitenanceBackupTimerSheduleOnceAWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип бэкапа не выбран.
        /// </summary>
        internal static string DBMaitenanceBackupTypeIsNotDefined {
            get {
                return ResourceManager.GetString("DBMaitenanceBackupTypeIsNotDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Бэкап БД.
        /// </summary>
        internal static string DBMaitenanceBDBackup {
            get {
                return ResourceManager.GetString("DBMaitenanceBDBackup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Состояние сервера базы данных - занят..
        /// </summary>
        internal static string DBMaitenanceBDIsNotBusy {
            get {
                return ResourceManager.GetString("DBMaitenanceBDIsNotBusy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при получении информации о базе данных.
        /// </summary>
        internal static string DBMaitenanceCantGetDBInfoError {
            get {
                return ResourceManager.GetString("DBMaitenanceCantGetDBInfoError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при получении информации о бэкапах.
        /// </summary>
        internal static string DBMaitenanceCantGetInfoOfBackupListError {
            get {
                return ResourceManager.GetString("DBMaitenanceCantGetInfoOfBackupListError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось получить состояние сервера БД.
        /// </summary>
        internal static string DBMaitenanceCantGetServerStateInfo {
            get {
                return ResourceManager.GetString("DBMaitenanceCantGetServerStateInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на База данных в данный момент выполняет операцию - .
        /// </summary>
        internal static string DBMaitenanceCurrentlyBDPerformsTaskOf {
            get {
                return ResourceManager.GetString("DBMaitenanceCurrentlyBDPerformsTaskOf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пятница.
        /// </summary>
        internal static string DBMaitenanceDaysOfWeekFriday {
            get {
                return ResourceManager.GetString("DBMaitenanceDaysOfWeekFriday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Понедельник.
        /// </summary>
        internal static string DBMaitenanceDaysOfWeekMonday {
            get {
                return ResourceManager.GetString("DBMaitenanceDaysOfWeekMonday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Суббота.
        /// </summary>
        internal static string DBMaitenanceDaysOfWeekSaturday {
            get {
                return ResourceManager.GetString("DBMaitenanceDaysOfWeekSaturday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Воскресенье.
        /// </summary>
        internal static string DBMaitenanceDaysOfWeekSunday {
            get {
                return ResourceManager.GetString("DBMaitenanceDaysOfWeekSunday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Четверг.
        /// </summary>
        internal static string DBMaitenanceDaysOfWeekThursday {
            get {
                return ResourceManager.GetString("DBMaitenanceDaysOfWeekThursday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вторник.
        /// </summary>
        internal static string DBMaitenanceDaysOfWeekTuesday {
            get {
                return ResourceManager.GetString("DBMaitenanceDaysOfWeekTuesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Среда.
        /// </summary>
        internal static string DBMaitenanceDaysOfWeekWednesday {
            get {
                return ResourceManager.GetString("DBMaitenanceDaysOfWeekWednesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Очистка логов базы данных.
        /// </summary>
        internal static string DBMaitenanceDBLogsCleaning {
            get {
                return ResourceManager.GetString("DBMaitenanceDBLogsCleaning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перезапуск сервера базы данных.
        /// </summary>
        internal static string DBMaitenanceDBServerRestart {
            get {
                return ResourceManager.GetString("DBMaitenanceDBServerRestart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Реконструкция индекса.
        /// </summary>
        internal static string DBMaitenanceIndexRestructuring {
            get {
                return ResourceManager.GetString("DBMaitenanceIndexRestructuring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Интервал между полными бэкапами должен быть больше чем между бэкапами логов.
        /// </summary>
        internal static string DBMaitenanceIntervalOfPartBackupsMustBeGreaterThanLogBackups {
            get {
                return ResourceManager.GetString("DBMaitenanceIntervalOfPartBackupsMustBeGreaterThanLogBackups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо сначала сохранить настройки рассылки о событиях, а затем отсылать сообщения, так как все настройки сбросятся в случае даже, если вы не закроете окно настроек..
        /// </summary>
        internal static string DBMaitenanceNecessaryToSaveCleanEventsSettingsFirst {
            get {
                return ResourceManager.GetString("DBMaitenanceNecessaryToSaveCleanEventsSettingsFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Очистка устаревших событий системы.
        /// </summary>
        internal static string DBMaitenanceOldEventsCleaning {
            get {
                return ResourceManager.GetString("DBMaitenanceOldEventsCleaning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнено.
        /// </summary>
        internal static string DBMaitenancePerformed {
            get {
                return ResourceManager.GetString("DBMaitenancePerformed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на раза|раза|раз.
        /// </summary>
        internal static string EveryWordForms {
            get {
                return ResourceManager.GetString("EveryWordForms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Должен быть отмечен как минимум один отдел!.
        /// </summary>
        internal static string FranchiseConnectionGroupDialogAtLeastOneDepartmentMustBeChecked {
            get {
                return ResourceManager.GetString("FranchiseConnectionGroupDialogAtLeastOneDepartmentMustBeChecked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя должно быть определено!.
        /// </summary>
        internal static string FranchiseConnectionGroupDialogNameMustBeDefined {
            get {
                return ResourceManager.GetString("FranchiseConnectionGroupDialogNameMustBeDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите группу подключения.
        /// </summary>
        internal static string FranchiseSettingsManagerChooseConnectionGroup {
            get {
                return ResourceManager.GetString("FranchiseSettingsManagerChooseConnectionGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Репликация в RMS отключена.
        ///
        ///Необходимо включить репликацию для отсылки сообщения..
        /// </summary>
        internal static string FranchiseSettingsManagerDisabledInReplicatingRms {
            get {
                return ResourceManager.GetString("FranchiseSettingsManagerDisabledInReplicatingRms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сообщение отослано.
        /// </summary>
        internal static string FranchiseSettingsManagerMessageSent {
            get {
                return ResourceManager.GetString("FranchiseSettingsManagerMessageSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Включите репликацию и перезапустите службу Braratro.RMS!.
        /// </summary>
        internal static string FranchiseSettingsManagerSetEnableReplicationInBrarovoProperties {
            get {
                return ResourceManager.GetString("FranchiseSettingsManagerSetEnableReplicationInBrarovoProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на час|часа|часов.
        /// </summary>
        internal static string HourWordForms {
            get {
                return ResourceManager.GetString("HourWordForms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Right {
            get {
                object obj = ResourceManager.GetObject("Right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось получить события системы..
        /// </summary>
        internal static string SystemEventsPageLoadingFailed {
            get {
                return ResourceManager.GetString("SystemEventsPageLoadingFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ожидание получения истории событий системы прервано..
        /// </summary>
        internal static string SystemEventsPageLoadingInterruptedByUser {
            get {
                return ResourceManager.GetString("SystemEventsPageLoadingInterruptedByUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Идёт получение истории действий. Подождите
        ///
        ///Потом можно будет закрыть окно.
        /// </summary>
        internal static string SystemEventsPageWaitForLoading {
            get {
                return ResourceManager.GetString("SystemEventsPageWaitForLoading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить все файлы из каталога кеша? Под запросов, у которых уже есть готовый результат, будет происходить еще раз..
        /// </summary>
        internal static string SystemSettingsClearCacheWarning {
            get {
                return ResourceManager.GetString("SystemSettingsClearCacheWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файлы не были удалены. Проверьте, пожалуйста, подключение к рабочему столу..
        /// </summary>
        internal static string SystemSettingsClearLayoutsSuccess {
            get {
                return ResourceManager.GetString("SystemSettingsClearLayoutsSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить все файлы из каталога настроек отчетов и подключения к серверу? Под запросов, у которых уже есть готовый результат, будет происходить еще раз..
        /// </summary>
        internal static string SystemSettingsClearLayoutsWarning {
            get {
                return ResourceManager.GetString("SystemSettingsClearLayoutsWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Up {
            get {
                object obj = ResourceManager.GetObject("Up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
