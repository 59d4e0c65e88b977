using System.Collections.Generic;

namespace Brarovo.Input.Processors.Services.Pos
{
    /// <summary>Событие "Ошибка устройства считывания магнитных карт"</summary>
    /// <param name="sender">Устройство, вызвавшее событие</param>
    public delegate void MsrErrorDelegate(object sender);

    /// <summary>Событие "Чтение информации с карты"</summary>
    /// <param name="sender">Устройство, вызвавшее событие</param>
    /// <param name="tracks">Считанные дорожки</param>
    public delegate void MsrCardSlidedDelegate(object sender, List<string> tracks);
}
