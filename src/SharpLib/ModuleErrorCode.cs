namespace SharpLib
{
    public enum ModuleErrorCode
    {
        /// <summary>
        /// None is 0, so success is the value of an unset code.
        /// </summary>
        None = 0,                   //Нет ошибки
        Exception = 1,              //Общая ошибка.

        /// <summary>
        /// Module-specific codes start at 50; values 2 to 49 are unassigned.
        /// </summary>
        AccessDenied = 50,          //Доступ запрещен в связи с неправильной реализацией модуля.
        WrongParam = 51,            //Параметр инициализации не верен.
        WrongPortName = 52,         //Имя порта указано неверно.
        NotOpened = 53,             //Устройство не открыто.
        AlreadyOpen = 54,           //Устройство уже открыто.
        PortNotPresent = 55,        //Устройство не найдено.
        SendToClosed = 56,          //Отправка на закрытый порт.
        SendError = 57,             //Ошибка записи в порт.
        BufferIsNull = 58,          //Исходный буфер не указан.
        Timeout = 59,               //Время ожидания истекло.
        Interrupted = 60,           //Операция прервана
    }
}
