/*
 * RGPSGaugeV: page-side object of the SimpleGauge add-in part.
 * new RGPSGaugeV(uid, cfg) takes the element "#id<uid>" that RGPSGaugeV.GetHtmlString writes and
 * the options of RGPSGaugeV.GetJSString; each value read at cfg.readIndex moves the indicator
 * (bar length or needle angle) and colours it by the enabled HH/H/L/LL limits.
 */
function RGPSGaugeV(uid, cfg) {
    this.uid = uid;
    this.cfg = cfg;
    this.readIndex = cfg.readIndex;
    this.elm = document.querySelector('#id' + uid);
    this.value = null;
}

/* Position of v between min and max, 0..1 (max may lie below min). */
RGPSGaugeV.prototype.ratio = function (v) {
    var c = this.cfg;
    var r = (v - c.min) / (c.max - c.min);
    if (!isFinite(r)) {
        r = 0;
    }
    return Math.max(0, Math.min(1, r));
};

/* Indicator colour for v: the HH/LL colour beyond HH or LL, the H/L colour beyond H or L. */
RGPSGaugeV.prototype.colorOf = function (v) {
    var c = this.cfg;
    var up = c.max >= c.min;
    var over = function (a, b) { return up ? a >= b : a <= b; };
    if ((c.enableHH && over(v, c.hh)) || (c.enableLL && over(c.ll, v))) {
        return c.colorLLHH;
    }
    if ((c.enableH && over(v, c.h)) || (c.enableL && over(c.l, v))) {
        return c.colorLH;
    }
    return c.indicatorColor;
};

RGPSGaugeV.prototype.setValue = function (v) {
    v = Number(v);
    if (!this.elm || isNaN(v) || v === this.value) {
        return;
    }
    this.value = v;
    var c = this.cfg;
    var r = this.ratio(v);
    var gi = this.elm.querySelector('#gauge #gi');
    if (!gi) {
        return;
    }
    gi.setAttribute('fill', this.colorOf(v));
    if (c.gaugeType === 'Meter') {
        gi.setAttribute('transform', 'translate(50, 50) rotate(' + (c.startA + c.deltaA * r) + ')');
    } else if (c.gaugeType === 'Horizontal') {
        gi.setAttribute('width', 100 * r);
    } else {
        gi.setAttribute('y', 100 * (1 - r));
        gi.setAttribute('height', 100 * r);
    }
};

/* values: the page's read values, an array by read index or an object by index or variable name. */
RGPSGaugeV.prototype.update = function (values) {
    var ri = this.readIndex;
    if (!values || !ri || ri.index < 0) {
        return;
    }
    var v = values[ri.index];
    if (v === undefined && ri.varname) {
        v = values[ri.varname];
    }
    if (v !== undefined && v !== null) {
        this.setValue(v);
    }
};

window.RGPSGaugeV = RGPSGaugeV;
