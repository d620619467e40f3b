/*
 * RGPGauge.js: a gauge (WebPage OutputJsRGPGauge) drawn by its SVG template <gaugeType>_xml:
 * data-kind 'v' (bar filling upwards between the indicator's data-y0/data-y1: VerticalGauge, TankA,
 * TankB), 'h' (bar filling rightwards, data-x0/data-x1: HorizontalGauge) or 'm' (needle turning
 * about data-cx/data-cy from data-a0 to data-a1 degrees: MeterA/B/C). The value at readIndex sets
 * the indicator (class "gi") between min and max (…F for Float, else …D) and colours it by the
 * enabled limits: colorLLHH beyond HH/LL, colorLH beyond H/L, else colorIndicator.
 */
function RGPGauge(uid, cfg) {
    this.uid = uid;
    this.cfg = cfg;
    this.elm = document.getElementById('id' + uid);
    this.svg = this.elm ? this.elm.querySelector('svg') : null;
    this.gi = this.svg ? this.svg.querySelector('.gi') : null;
    if (this.gi) this.gi.setAttribute('fill', cfg.colorIndicator);
}

RGPGauge.prototype.limit = function (name) {
    return this.cfg.dataType === 'Float' ? this.cfg[name + 'F'] : this.cfg[name + 'D'];
};

RGPGauge.prototype.update = function (values) {
    var c = this.cfg;
    var v = Number(rgpValue(values, c.readIndex));
    if (!this.gi || rgpValue(values, c.readIndex) === undefined || isNaN(v)) return;
    var min = this.limit('min'), max = this.limit('max');
    var r = max === min ? 0 : Math.max(0, Math.min(1, (v - min) / (max - min)));
    var color = c.colorIndicator;
    if ((c.enableHH && v >= this.limit('HH')) || (c.enableLL && v <= this.limit('LL'))) color = c.colorLLHH;
    else if ((c.enableH && v >= this.limit('H')) || (c.enableL && v <= this.limit('L'))) color = c.colorLH;
    var g = this.gi;
    var n = function (a) { return Number(g.getAttribute(a)); };
    g.setAttribute('fill', color);
    switch (this.svg.getAttribute('data-kind')) {
        case 'v':
            g.setAttribute('y', n('data-y1') - r * (n('data-y1') - n('data-y0')));
            g.setAttribute('height', r * (n('data-y1') - n('data-y0')));
            break;
        case 'h':
            g.setAttribute('width', r * (n('data-x1') - n('data-x0')));
            break;
        case 'm':
            var s = this.svg;
            var a = Number(s.getAttribute('data-a0')) + r * (Number(s.getAttribute('data-a1')) - Number(s.getAttribute('data-a0')));
            g.setAttribute('transform', 'rotate(' + a + ' ' + s.getAttribute('data-cx') + ' ' + s.getAttribute('data-cy') + ')');
            break;
    }
};
