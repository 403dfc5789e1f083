/*
 * Builds command text for a device. CommandArgument pairs an optional command with an untyped
 * argument, and CommandAttribute attaches a format string to enum fields. GetCommandString reads
 * that attribute through reflection and fills the format with the given arguments.
 */
using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Hardware.MultiMax
{
    /// <summary>
    /// 指令及参数
    /// </summary>
    public class CommandArgument
    {
        public CommandArgument() { }
        
        public CommandArgument(MultiMaxCommand? command, object argument)
        {
            Command = command;
            Argument = argument;
        }

        public CommandArgument(MultiMaxCommand? command)
        {
            Command = command;
            Argument = null;
        }

        public MultiMaxCommand? Command { set; get; }
        /// <summary>
        /// Untyped; it stays null when built with the single-argument constructor.
        /// </summary>
        public object Argument { set; get; }
    }

    /// <summary>
    /// 指令格式特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class CommandAttribute : Attribute
    {
        public string Format { get; }

        public CommandAttribute(string format)
        {
            Format = format;
        }
    }

    public static class Max2CommandExtensions
    {
        /// <summary>
        /// 获得指令对应的字符
        /// </summary>
        /// <param name="command"></param>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public static string GetCommandString(this MultiMaxCommand command, params object[] attributes)
        {
            // The member is looked up by the name ToString() returns, so an undefined number or a
            // combination of flags finds no member and falls through to ToString().
            var enumType = command.GetType();
            var memberInfos = enumType.GetMember(command.ToString());

            if (memberInfos.Length > 0)
            {
                var attributesOfEnum = memberInfos[0].GetCustomAttributes(typeof(CommandAttribute), false);
                if (attributesOfEnum.Length > 0)
                {
                    var commandAttribute = (CommandAttribute)attributesOfEnum[0];
                    
                    // 1. 获取模板格式
                    var format = commandAttribute.Format;
                    
                    // 2. 动态计算模板参数数量 - 找到最大索引
                    var maxIndex = -1;
                    // The slot count is the highest placeholder index plus one, not the number of
                    // matches; "{0} {2:X}" gives maxIndex 2 and three slots, and a format with no
                    // placeholders gives an empty array.
                    var matches = System.Text.RegularExpressions.Regex.Matches(format, @"\{(\d+)(?:[^}]*)\}");
                    
                    foreach (System.Text.RegularExpressions.Match match in matches)
                    {
                        var index = int.Parse(match.Groups[1].Value);
                        maxIndex = Math.Max(maxIndex, index);
                    }
                    
                    var expectedCount = maxIndex + 1;
                    
                    // 3. 准备参数数组
                    attributes ??= Array.Empty<object>();
                    
                    // 4. 确保参数数量匹配
                    var formattedAttributes = new object[expectedCount];
                    for (int i = 0; i < expectedCount; i++)
                    {
                        // Missing arguments become "?" and arguments past the highest index are
                        // dropped, so string.Format never lacks an argument; with the format above
                        // and the single argument 5, the result is "5 ?".
                        formattedAttributes[i] = i < attributes.Length ? attributes[i] : "?";
                    }
                    
                    // 5. 格式化输出
                    return string.Format(format, formattedAttributes);
                }
            }
            
            // 6.如果没有格式化属性，返回原始字符串
            return command.ToString();
        }
    }
}
