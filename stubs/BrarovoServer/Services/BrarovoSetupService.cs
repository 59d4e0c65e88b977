/*
 * Stands in for the server's "brarovoSetup" service (client: Brarovo.Data's BrarovoSetupService): the
 * server's settings (what they are, and their values in the cafe setup), its properties (the store's
 * settings) and the cost correction schedule (a cron text that is only kept: the stand-in runs no
 * corrections).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;

namespace BrarovoServer.Services
{
    [Service("brarovoSetup")]
    public class BrarovoSetupService
    {
        private const string Category = "Сервер";

        private static readonly List<SettingsItem> settingsMetaData = new List<SettingsItem>
        {
            new SettingsItem("smtp-host", "Почтовый сервер", "Адрес SMTP-сервера для рассылки отчётов", "Почта", SettingsItemType.String),
            new SettingsItem("smtp-port", "Порт почтового сервера", "Порт SMTP-сервера", "Почта", SettingsItemType.Int),
            new SettingsItem("smtp-password", "Пароль почты", "Пароль учётной записи SMTP", "Почта", SettingsItemType.Password),
            new SettingsItem("session-timeout-minutes", "Время сессии, мин", "Через сколько минут бездействия закрывается сессия пользователя", Category, SettingsItemType.Int)
        };

        private readonly EntityStore store;

        public BrarovoSetupService(EntityStore store)
        {
            this.store = store;
        }

        public List<SettingsItem> GetSettingsMetaData()
        {
            return settingsMetaData;
        }

        public string GetServerProperty(string name)
        {
            return store.Setting(name);
        }

        public void SetServerProperty(string name, string value, bool save, bool apply)
        {
            store.SetSetting(name, value);
            SystemService.Log(store, SystemEventType.SETTINGS_CHANGED, "Server property " + name + " = " + value);
        }

        public void SetCostCorrectionSettings(bool distributeCostCorrections, string costCorrectionCron)
        {
            var settings = store.All<CostCorrectionSettings>().FirstOrDefault()
                ?? new CostCorrectionSettings(Guid.NewGuid(), distributeCostCorrections, costCorrectionCron);
            settings.DistributeCostCorrections = distributeCostCorrections;
            settings.CostCorrectionCron = costCorrectionCron;
            store.Save(settings);
            SystemService.Log(store, SystemEventType.SETTINGS_CHANGED, "Cost corrections: "
                + (distributeCostCorrections ? (costCorrectionCron.Length == 0 ? "each working day" : costCorrectionCron) : "off"));
        }

        public CafeSetup UpdateCafeSetup(CafeSetup cafeSetup)
        {
            var stored = store.All<CafeSetup>().Single();
            if (stored.Id != cafeSetup.Id)
                throw new ArgumentException("Not the server's cafe setup: " + cafeSetup.Id);
            store.Save(cafeSetup);
            SystemService.Log(store, SystemEventType.SETTINGS_CHANGED, "Cafe setup saved, period length " + cafeSetup.PeriodLengthDays + " days");
            return cafeSetup;
        }
    }
}
