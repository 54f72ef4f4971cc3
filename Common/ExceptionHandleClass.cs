namespace Common
{
    public static class ExceptionHandleClass
    {
        /// <summary>Tells the user where an exception was caught and what it said.</summary>
        public static void MessageBoxExceptionHandle(string assemblyName, string className, string methodName, string message)
        {
            commonStatic.MessageBoxError(message + "\n(" + assemblyName + ": " + className + "." + methodName + ")");
        }
    }
}
