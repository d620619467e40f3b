/*
 * RGPLampSwitch.js: a lamp and/or switch (WebPage OutputJsRGPLampSwitch).
 * Lamp: the state picks the display the page CSS draws for data-disp-state="<n>":
 *   monitorType 'Bit'  + 'Onbit1':   0 when all bits at bitReadIndexes are off, else 1 + the first on bit;
 *   monitorType 'Bit'  + 'Position': the bit pattern (bit k from bitReadIndexes[k]);
 *   monitorType 'Word' + 'Onbit1':   0, or 1 + the lowest on bit of the word at wordReadIndex;
 *   monitorType 'Word' + 'Position': the low 4 bits of the word.
 * Switch: touching shows data-disp-state="toutched" (without a lamp) and, after onDelay ms and
 * when the interlock allows, runs switchAction in order; releasing shows "norm".
 */
function RGPLampSwitch(uid, cfg) {
    var self = this;
    this.uid = uid;
    this.cfg = cfg;
    this.values = [];
    this.elm = document.getElementById('id' + uid);
    if (!this.elm) return;
    if (cfg.enableLamp) this.show(0);
    else this.show('norm');
    if (cfg.enableSwitch) {
        this.elm.setAttribute('data-switch', '1');
        var down = function (e) { e.preventDefault(); self.press(); };
        var up = function () { self.release(); };
        this.elm.addEventListener('mousedown', down);
        this.elm.addEventListener('touchstart', down);
        this.elm.addEventListener('mouseup', up);
        this.elm.addEventListener('mouseleave', up);
        this.elm.addEventListener('touchend', up);
    }
}

RGPLampSwitch.prototype.show = function (state) {
    var c = this.cfg;
    this.elm.setAttribute('data-disp-state', state);
    if (window.BWSR_TYPE === 'MSIE' && c.textList) {
        var i = state === 'norm' ? 0 : state === 'toutched' ? 1 : state;
        rgpSetText(this.elm, c.textList[i] || '');
    }
};

RGPLampSwitch.prototype.lampState = function (values) {
    var c = this.cfg;
    var i, v;
    if (c.monitorType === 'Word') {
        v = rgpValue(values, c.wordReadIndex);
        if (v === undefined) return undefined;
        v = Number(v);
        if (c.stateCondition !== 'Onbit1') return v & 0x0F;
        for (i = 0; i < 32; i++) {
            if (v & (1 << i)) return i + 1;
        }
        return 0;
    }
    var state = 0;
    for (i = 0; i < c.bitReadIndexes.length; i++) {
        v = rgpValue(values, c.bitReadIndexes[i]);
        if (v === undefined) return undefined;
        if (Number(v)) {
            if (c.stateCondition === 'Onbit1') return i + 1;
            state |= 1 << i;
        }
    }
    return state;
};

RGPLampSwitch.prototype.update = function (values) {
    this.values = values;
    if (!this.elm || !this.cfg.enableLamp) return;
    var s = this.lampState(values);
    if (s === undefined) return;
    var n = (this.cfg.imgNosLP || []).length;
    this.show(n > 0 && s >= n ? 0 : s);
};

RGPLampSwitch.prototype.interlocked = function () {
    var c = this.cfg;
    if (!c.enableInterlock || c.interlockIndex < 0) return false;
    var v = Number(this.values[c.interlockIndex]) ? 1 : 0;
    return c.interlockCondition === 'Lo' ? v !== 0 : v === 0;
};

RGPLampSwitch.prototype.press = function () {
    var self = this;
    var c = this.cfg;
    if (this.pressed) return;
    this.pressed = true;
    if (!c.enableLamp) this.show('toutched');
    if (this.interlocked()) return;
    if (c.beep) rgpBeep();
    this.timer = setTimeout(function () { self.timer = null; self.act(true); }, c.onDelay || 0);
};

RGPLampSwitch.prototype.release = function () {
    var self = this;
    var c = this.cfg;
    if (!this.pressed) return;
    this.pressed = false;
    if (!c.enableLamp) this.show('norm');
    if (this.timer) {
        clearTimeout(this.timer);
        this.timer = null;
        return;
    }
    setTimeout(function () { self.act(false); }, c.offDelay || 0);
};

/* Runs the switch actions on press (on) or release (only momentary bits act on release). */
RGPLampSwitch.prototype.act = function (on) {
    var values = this.values;
    (this.cfg.switchAction || []).forEach(function (a) {
        switch (a.switchActionType) {
            case 'BitAction':
                var cur = Number(rgpValue(values, a.readIndex)) ? 1 : 0;
                var bit = { Alternate: 1 - cur, Set: 1, Reset: 0, Momentary: on ? 1 : 0 }[a.bitActionType];
                if (bit !== undefined && (on || a.bitActionType === 'Momentary')) page.write(a.writeIndex, bit);
                break;
            case 'WordAction':
                if (!on) break;
                var tgt = Number(rgpValue(values, a.tgtReadIndex)) || 0;
                var w = { Write: a.writeValue, Copy: rgpValue(values, a.srcReadIndex), Increment: tgt + a.writeValue, Decrement: tgt - a.writeValue }[a.wordActionType];
                if (w !== undefined) page.write(a.writeIndex, w);
                break;
            case 'ScreenChangeAction':
                if (!on) break;
                if (a.screenChangeActionType === 'NavigateByURL') window.open(a.url, a.screenTarget === 'Blank' ? '_blank' : '_self');
                else if (a.screen) page.changeScreen(a.screen);
                else if (rgpPageUrlByNo(a.screenNo)) location.href = rgpPageUrlByNo(a.screenNo);
                break;
            case 'FrameOpenAction':
                var f = on ? page.child(a.frame) : null;
                if (f) f.open(a.screenChangeActionType === 'NavigateByURL' ? '' : (a.screen || pageTable[a.screenNo - 1]), a.url, a.scale);
                break;
            case 'FrameCloseAction':
                var g = on ? page.child(a.frame) : null;
                if (g) g.close();
                break;
            case 'WebApiAction':
                if (!on) break;
                var x = new XMLHttpRequest();
                var get = a.httpMethodType !== 'POST';
                x.open(get ? 'GET' : 'POST', get && a.parameterString ? a.uri + '?' + a.parameterString : a.uri);
                x.send(get ? null : a.parameterString);
                break;
        }
    });
};
