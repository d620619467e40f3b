/*
 * RGPNumericDisplay.js: a numeric display (WebPage OutputJsRGPNumericDisplay).
 * The value at readIndex is scaled (enableScaling: 'Fixed_Point' shifts the point of a whole number
 * by fixedPoint places, 'Offsett_Gain' is v * scaleCoefficient + scaleOffset, 'Zero_Span' maps
 * zb..sb onto zr..sr) and shown as the designer shows it (RGPNumericDisplay.UpdatePartsView:
 * fixedPoint places for Fixed_Point, decimalPlace places for a Float or other scaling, else none;
 * an unscaled whole number is not divided); it is shown as data-text, and data-state
 * is HH/H/L/LL by the enabled limits. No value yet shows the NaN cross. With enableInput a touch
 * opens an input dialog whose value, scaled back, is written to writeIndex.
 */
function RGPNumericDisplay(uid, cfg) {
    var self = this;
    this.uid = uid;
    this.cfg = cfg;
    this.values = [];
    this.elm = document.getElementById('id' + uid);
    if (!this.elm) return;
    this.elm.setAttribute('NaN', '1');
    rgpSetText(this.elm, '');
    if (cfg.enableInput) {
        this.elm.setAttribute('data-input', '1');
        this.elm.addEventListener('click', function () { self.input(); });
    }
}

RGPNumericDisplay.prototype.places = function () {
    var c = this.cfg;
    if (c.dataType === 'Float' || (c.enableScaling && c.scalingType !== 'Fixed_Point')) return c.decimalPlace;
    return c.enableScaling ? c.fixedPoint : 0;
};

RGPNumericDisplay.prototype.scale = function (v) {
    var c = this.cfg;
    if (c.enableScaling) {
        if (c.scalingType === 'Fixed_Point') return c.dataType === 'Float' ? v : v / Math.pow(10, c.fixedPoint);
        if (c.scalingType === 'Offsett_Gain') return v * c.scaleCoefficient + c.scaleOffset;
        if (c.scalingType === 'Zero_Span') return c.zr + (v - c.zb) * (c.sr - c.zr) / (c.sb - c.zb);
    }
    return v;
};

RGPNumericDisplay.prototype.unscale = function (r) {
    var c = this.cfg;
    var v;
    if (c.enableScaling) {
        if (c.scalingType === 'Fixed_Point') v = c.dataType === 'Float' ? r : r * Math.pow(10, c.fixedPoint);
        else if (c.scalingType === 'Offsett_Gain') v = (r - c.scaleOffset) / c.scaleCoefficient;
        else if (c.scalingType === 'Zero_Span') v = c.zb + (r - c.zr) * (c.sb - c.zb) / (c.sr - c.zr);
        else v = r;
    } else {
        v = r;
    }
    return c.dataType === 'Float' ? v : Math.round(v);
};

RGPNumericDisplay.prototype.update = function (values) {
    this.values = values;
    if (!this.elm) return;
    var c = this.cfg;
    var v = Number(rgpValue(values, c.readIndex));
    if (rgpValue(values, c.readIndex) === undefined || isNaN(v)) {
        this.elm.setAttribute('NaN', '1');
        rgpSetText(this.elm, '');
        return;
    }
    var r = this.scale(v);
    this.elm.removeAttribute('NaN');
    rgpSetText(this.elm, r.toFixed(Math.max(0, this.places())));
    var state = '';
    if (c.enableHH && r >= c.hh) state = 'HH';
    else if (c.enableH && r >= c.h) state = 'H';
    else if (c.enableLL && r <= c.ll) state = 'LL';
    else if (c.enableL && r <= c.l) state = 'L';
    this.elm.setAttribute('data-state', state);
};

RGPNumericDisplay.prototype.input = function () {
    var self = this;
    var c = this.cfg;
    if (c.enableInterlock && c.interlockIndex >= 0) {
        var on = Number(this.values[c.interlockIndex]) ? 1 : 0;
        if (c.interlockCondition === 'Lo' ? on : !on) return;
    }
    var res = window.rgpRes.strings;
    rgpInputDialog(res.TXT_INPUT, this.elm.getAttribute('data-text') || '', function (text) {
        var r = Number(text);
        if (text === '' || isNaN(r)) return res.ERR_NUMBER;
        var lim = c.dataType === 'Float' ? c.limitF : c.limitD;
        if (c.enableInputRange && (r < lim.minValue || r > lim.maxValue)) return res.ERR_RANGE;
        page.write(c.writeIndex, self.unscale(r));
        return '';
    });
};
