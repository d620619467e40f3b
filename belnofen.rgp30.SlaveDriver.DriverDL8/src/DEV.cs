/*
 * Device codes pack a group number into the upper 16 bits and an index into the lower bits, so one
 * int carries both. The DL8 device list casts these values into each element's dev_code.
 */
namespace belnofen.rgp30.SlaveDriver.DriverDL8
{
    public enum DEV
    {
        DEV_0X = 0x0001 << 16, // パネルI/O recでの表記用                             
        DEV_1X = 0x0001 << 16 | 1,
        DEV_3X = 0x0001 << 16 | 3,
        DEV_4X = 0x0001 << 16 | 4,

        /// <summary>
        /// All input and output kinds share group 3, so DEV_AI is 0x30000 (196608) and DEV_PIS is
        /// 196619.
        /// </summary>
        DEV_AI = 0x0003 << 16 | 0, // アナログ入力                                
        DEV_DI = 0x0003 << 16 | 1, // ディジタル入力                              
        DEV_PI = 0x0003 << 16 | 2, // パルス入力                                  
        DEV_CI = 0x0003 << 16 | 3, // カウンタ入力                                
        DEV_OI = 0x0003 << 16 | 4,

        DEV_MD = 0x0003 << 16 | 5,
        DEV_MA = 0x0003 << 16 | 6,

        DEV_AO = 0x0003 << 16 | 7, // アナログ出力                                
        DEV_DO = 0x0003 << 16 | 8, // ディジタル出力                              

        DEV_AIS = 0x0003 << 16 | 9, // アナログ入力スケーリング                    
        DEV_DIS = 0x0003 << 16 | 10, // ディジタル入力スケーリング                  
        DEV_PIS = 0x0003 << 16 | 11  // パルス入力スケーリング                      
    }
}
