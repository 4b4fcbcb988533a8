using System;
using System.Runtime.CompilerServices;
using Microsoft.JScript;

[CompilerGlobalScope]
public class EvaluatorGlobalScope : GlobalScope 
{
    public EvaluatorGlobalScope( GlobalScope g ) : 
        base( g, g.engine )
    {
    }
    
    public object InitializePackage()
    {
        Package.JScriptPackage( "JSEvaluator", this.engine );
        return null;
    }

    internal static RegExpObject TrimPattern;
    internal static RegExpObject SplitPattern;
}

namespace JSEvaluator {
    [Serializable()]
    public class JSEvaluator : INeedEngine {
        private void InitGlobals() {
        }
        static JSEvaluator() {
        }
        [NonSerialized()]
        private Microsoft.JScript.Vsa.VsaEngine _engine;
        public virtual object DecodeString(String text, String key) {
            ((INeedEngine)this).GetEngine();
            if (EvaluatorGlobalScope.TrimPattern == null) {
                EvaluatorGlobalScope.TrimPattern = ((INeedEngine)this).GetEngine().GetOriginalRegExpConstructor().Construct("(^[,]+|[,]+$)", false, true, false);
            }
            ((INeedEngine)this).GetEngine();
            if (EvaluatorGlobalScope.SplitPattern == null) {
                EvaluatorGlobalScope.SplitPattern = ((INeedEngine)this).GetEngine().GetOriginalRegExpConstructor().Construct("[,]|[��]", false, false, false);
            }
            String retdata;
            ArrayObject data;
            Object keyCodes;
            Double i;
            Object tail;
            Object rets;
            Object decoded;
            Object tmp;
            Object num;
            Object rt;
            LateBinding toStringCall = new LateBinding("toString");
            Plus keyCodesPlus = new Plus();
            BitwiseBinary tailXor = new BitwiseBinary(51);
            Plus tailPlus = new Plus();
          
            LateBinding to2Byte_F_1 = new LateBinding("length");
            NumericBinary to2Byte_F_2 = new NumericBinary(66);
            LateBinding to2Byte_F_3 = new LateBinding("substr");
            BitwiseBinary to2Byte_F_4 = new BitwiseBinary(51);
            Plus to2Byte_F_5 = new Plus();
            
            retdata = "dd";
            retdata = (StringPrototype.replace(retdata, EvaluatorGlobalScope.TrimPattern, ""));
            data = StringPrototype.split(retdata, ((INeedEngine)this).GetEngine(), EvaluatorGlobalScope.SplitPattern, Missing.Value);
            text = (GlobalObject.escape(text));
            keyCodes = "";

            i = 0;
            while ((i) < key.Length) {
                toStringCall.obj = Microsoft.JScript.Convert.ToObject(StringPrototype.charCodeAt(key, i), ((INeedEngine)this).GetEngine());
                keyCodes=keyCodesPlus.EvaluatePlus(keyCodes,toStringCall.Call(new object[0], false, false, ((INeedEngine)this).GetEngine()));
                i = (i + 1);
            }
            tail = StringPrototype.substr(text,(text.Length-13),(text.Length));
            rets = tail;
            tail=tailXor.EvaluateBitwiseBinary(tail,99999999);
            retdata = StringPrototype.substr(text,0,(text.Length-13));
            text = retdata;
            keyCodes = tailPlus.EvaluatePlus(keyCodes, rets);

            decoded = "";

            for (i = 0; i < text.Length; i = i + 2) {
                tmp = StringPrototype.substr((text), (i), 2);
                tmp = GlobalObject.parseInt(tmp,16);
                to2Byte_F_1.obj = Microsoft.JScript.Convert.ToObject(keyCodes, ((INeedEngine)this).GetEngine());
                num=to2Byte_F_2.EvaluateNumericBinary((i / 2),to2Byte_F_1.GetNonMissingValue());
                to2Byte_F_3.obj = Microsoft.JScript.Convert.ToObject(keyCodes, ((INeedEngine)this).GetEngine());
                rt=to2Byte_F_3.Call(new object[]{num,1}, false, false, ((INeedEngine)this).GetEngine());

                tmp = to2Byte_F_4.EvaluateBitwiseBinary(tmp,rt);
                decoded=(Plus.DoOp((Microsoft.JScript.Convert.ToString(decoded, true)),StringConstructor.fromCharCode(new object[]{tmp})));
                tmp = to2Byte_F_5.EvaluatePlus(tmp,data[new object[]{num}]);
            }

            return GlobalObject.unescape(decoded);
        }

	public JSEvaluator() {
            InitGlobals();
        }

        Microsoft.JScript.Vsa.VsaEngine INeedEngine.GetEngine() {
            if (_engine == null) {
                _engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(JSEvaluator).TypeHandle);
            }
            return _engine;
        }
        void INeedEngine.SetEngine(Microsoft.JScript.Vsa.VsaEngine engine) {
            _engine = engine;
        }


    }
}
