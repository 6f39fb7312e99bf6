/*
 * Loads a class by assembly path and full class name through reflection. FromName creates an
 * instance by finding the public constructor whose parameters match the given types and invoking
 * it.
 */
using System;
using System.Reflection;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// アセンブリファイルとクラス名から型・インスタンスを生成するクラス
    /// </summary>
    public static class InstanceCreator
    {
        /// <summary>
        /// アセンブリファイルから型を取得する
        /// </summary>
        /// <param name="assemblyPath">アセンブリファイルのパス</param>
        /// <param name="className">クラス名（名前空間付き）</param>
        /// <returns>型（見つからない場合は例外）</returns>
        public static Type GetTypeFromName(string assemblyPath, string className)
        {
            // With throwOnError set to true, a class that is not found raises TypeLoadException
            // instead of returning null.
            return Assembly.LoadFrom(assemblyPath).GetType(className, true);
        }

        /// <summary>
        /// アセンブリファイルのクラスのインスタンスを生成する
        /// </summary>
        /// <param name="assemblyPath">アセンブリファイルのパス</param>
        /// <param name="className">クラス名（名前空間付き）</param>
        /// <param name="types">コンストラクタの引数の型</param>
        /// <param name="args">コンストラクタの引数</param>
        /// <returns>生成したインスタンス</returns>
        public static object FromName(string assemblyPath, string className, Type[] types, object[] args)
        {
            // GetConstructor searches only public instance constructors whose parameters match
            // these types.
            ConstructorInfo constructor = GetTypeFromName(assemblyPath, className).GetConstructor(types);
            if (constructor == null)
            {
                throw new MissingMethodException(className, ".ctor");
            }
            // Exceptions thrown inside the constructor reach the caller wrapped in
            // TargetInvocationException.
            return constructor.Invoke(args);
        }
    }
}
