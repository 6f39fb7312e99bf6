/*
 * Display area layouts. BasicVGA equals Normal (0), BasicSXVGA equals Large (1), and Aspect_Time
 * equals Size16_9 (5), so a switch cannot use both names of a pair as case labels.
 */
namespace Lorvolin.Bus.Asx.FW.Equipments
{
    public enum AreaLayoutType
    {
        Normal,
        /// <summary>他の版の呼び名(通常のエリア)</summary>
        BasicVGA = Normal,
        Large,
        /// <summary>他の版の呼び名(大きいエリア)</summary>
        BasicSXVGA = Large,
        CylindricalScanning,
        Popup,
        /// <summary>この版の呼び名: 4:3のエリア</summary>
        Size4_3,
        /// <summary>この版の呼び名: 16:9のエリア</summary>
        Size16_9,
        /// <summary>再生(briveBex PlayComponent)の呼び名: 16:9のエリア</summary>
        Aspect_Time = Size16_9
    }
}
