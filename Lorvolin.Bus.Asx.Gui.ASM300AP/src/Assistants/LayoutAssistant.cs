namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// Contains the method to process the Layout setting screen.
    /// </summary>
    public static class LayoutAssistant
    {
        #region Constants

        // Limit Layout count in screen.
        // DB_SIX_SCREEN & DB_SEVEN_SCREEN are for NW-Display. As it is 6 layouts and 7 layouts respectively for NW-Display
        public const int DB_ONE_SCREEN = 1;
        /// <summary>
        /// Three-digit codes name a layout variant, with the hundreds digit as the screen count.
        /// For example, 201 and 202 both give two screens, and 603 gives six.
        /// </summary>
        public const int DB_TWO_A_SCREEN = 201;
        public const int DB_TWO_B_SCREEN = 202;
        public const int DB_THREE_A_SCREEN = 301;
        public const int DB_THREE_B_SCREEN = 302;
        public const int DB_THREE_C_SCREEN = 303;
        /// <summary>
        /// Plain counts such as 4 or 16 are stored as the count itself and pass through
        /// GetScreenCount unchanged.
        /// </summary>
        public const int DB_FOUR_SCREEN = 4;
        public const int DB_FOUR_A_SCREEN = 401;
        public const int DB_FOUR_B_SCREEN = 402;
        public const int DB_FOUR_C_SCREEN = 403;
        public const int DB_FOUR_D_SCREEN = 404;
        public const int DB_FOUR_E_SCREEN = 405;
        public const int DB_FOUR_M_SCREEN = 406;
        public const int DB_FIVE_SCREEN = 5;
        public const int DB_SIX_SCREEN = 6;
        public const int DB_SIX_A_SCREEN = 603;
        public const int DB_SEVEN_SCREEN = 7;
        public const int DB_SEVEN_A_SCREEN = 701;
        public const int DB_NINE_SCREEN = 9;
        public const int DB_TEN_SCREEN = 10;
        public const int DB_THIRTEEN_SCREEN = 13;
        public const int DB_SIXTEEN_SCREEN = 16;
        public const int DB_TWENTY_FIVE_SCREEN = 25;
        public const int DB_THIRTY_SIX_SCREEN = 36;
        public const int DB_FORTY_NINE_SCREEN = 49;
        public const int DB_SIXTY_FOUR_SCREEN = 64;

        #endregion Constants

        #region Public Method

        /// <summary>
        /// Retrieves the useful screen count from the specified value.
        /// </summary>
        /// <param name="dbScreenCount">
        /// The screen count that is read from the database.
        /// </param>
        /// <returns>
        /// The valid screen count.
        /// </returns>
        public static int GetScreenCount(int dbScreenCount)
        {
            int count;

            // Only the variant codes listed here are folded to a count. Any other value, including
            // zero, negatives or unlisted codes such as 605, is returned unchanged and read as
            // that many screens.
            switch (dbScreenCount)
            {
                case LayoutAssistant.DB_TWO_A_SCREEN:
                case LayoutAssistant.DB_TWO_B_SCREEN:
                    count = 2;
                    break;

                case LayoutAssistant.DB_THREE_A_SCREEN:
                case LayoutAssistant.DB_THREE_B_SCREEN:
                case LayoutAssistant.DB_THREE_C_SCREEN:
                    count = 3;
                    break;

                case LayoutAssistant.DB_FOUR_A_SCREEN:
                case LayoutAssistant.DB_FOUR_B_SCREEN:
                case LayoutAssistant.DB_FOUR_C_SCREEN:
                case LayoutAssistant.DB_FOUR_D_SCREEN:
                case LayoutAssistant.DB_FOUR_E_SCREEN:
                case LayoutAssistant.DB_FOUR_M_SCREEN:
                    count = 4;
                    break;

                case LayoutAssistant.DB_SIX_A_SCREEN:
                    count = 6;
                    break;

                case LayoutAssistant.DB_SEVEN_A_SCREEN:
                    count = 7;
                    break;

                default:
                    count = dbScreenCount;
                    break;
            }

            return count;
        }

        /// <summary>
        /// Checks the number of specified usable screen.
        /// </summary>
        /// <param name="screenCount">
        /// The screen count.
        /// </param>
        /// <param name="maxScreenCount">
        /// The maximum value of screen count.
        /// </param>
        /// <returns>
        /// If the value is less than the maximum number of screens, it
        /// returns <c>true</c>. Otherwise, it returns <c>false</c>.
        /// </returns>
        public static bool CheckScreenCount(int screenCount, int maxScreenCount)
        {
            bool flag = false;

            // A count above maxScreenCount always fails, whatever licence options are set. The
            // check expects a count already converted by GetScreenCount, since a raw 201 would be
            // compared as 201.
            if (screenCount <= maxScreenCount)
            {
                // With option OP107 enabled, any count up to maxScreenCount is accepted. Without
                // it the count is also capped at 16, so 25 with a maximum of 64 returns false.
                if (Lorvolin.Bus.Asx.FW.Common.ConstantManager.OptionList.Contains(Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction.OP107))
                {
                    flag = true;
                }
                else if (screenCount <= LayoutAssistant.DB_SIXTEEN_SCREEN)
                {
                    flag = true;
                }
            }

            return flag;
        }

        #endregion Public Method
    }
}
